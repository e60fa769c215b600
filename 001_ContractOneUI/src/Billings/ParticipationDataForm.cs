/*
 * Shows one contract line's header fields and its installments in an editable grid. From it the
 * user edits installment values and dates, ticks participation to send an installment to billing,
 * adds installments, and cancels or reopens installments whose total is zero. The constructor
 * formats the grid, binds the header controls through _bind, loads data and only then hooks the
 * grid events. Grid edits move the form out of OK mode, and the OK button's Save dispatches on
 * FormMode to close, add an installment, or save every row. Each persisted action reloads the grid
 * and header from the database and puts focus back on the previous row.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Billings.Interfaces;
using ContractOne.DI.Factory;
using ContractOne.UI.Helpers;
using ContractOne.UI.Properties;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using Obberel.DI;
using Obberel.DI.B1.Contracts;
using Obberel.DI.B1.Projects;
using Obberel.DI.B1.Usages;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ContractOne.DependencyInjection;

namespace ContractOne.UI.Billings {

    public class ParticipationDataForm : Obberel.UI.Form {
        /// <summary>
        /// Maps ContractLine field names to the controls that display them. SetBinds fills it and
        /// the FillControls extension reads it to copy a ContractLine's values into those controls,
        /// so it must be filled before FillControls or GetContractLine run.
        /// </summary>
        private Dictionary<string, Control> _bind = new Dictionary<string, Control>();
        /// <summary>
        /// Resolved once in the constructor; every save, add and billing call goes through it.
        /// </summary>
        private readonly IInstallmentParticipationService _installmentParticipationService;
        private LinkedButtonHelper _lnkButtonHelper;
        /// <summary>
        /// The line passed in; its Id keys every reload. GetContractLine refreshes only the
        /// controls, so this object keeps the values it was constructed with, including the
        /// ParticipationPercent read by NotEditFieldParticipationValue.
        /// </summary>
        private ContractLine _contractLine;
        /// <summary>
        /// Reset at the start of each AllowBill run and set true only when the user agrees to
        /// cancel the remaining open installments; AllowBill then passes it to the service.
        /// </summary>
        private bool _cancelInstallments;
        /// <summary>
        /// Created in CreateContextInstallmentStatus; its Enabled state is recomputed every time
        /// the context menu opens.
        /// </summary>
        private ToolStripMenuItem? _openInstallmentMenuItem;
        private ToolStripMenuItem? _cancelInstallmentMenuItem;
        #region Form Controls
        private System.ComponentModel.IContainer components = null;
        private StaticText staticText2;
        private LinkedButton lnkCardCode;
        private EditText txtItemCode;
        private EditTextButton txtItemName;
        private StaticText lblCardCode;
        private StaticText staticText1;
        private SpliContainer splitClient;
        private Obberel.UI.GroupBox groupBox;
        private SpliContainer splitContent;
        private Obberel.UI.Button cmdOk;
        private Obberel.UI.DataGrid gridInstallments;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewInstallments;
        private EditText txtParticipationPercent;
        public EditText txtContractId;
        private StaticText staticText35;
        private StaticText staticTextProjectPN;
        private StaticText staticText3;
        private Obberel.UI.ComboBox cboUsage;
        private LinkedButton lnkContract;
        private DevExpress.XtraBars.PopupMenu popupMenuChangeDate;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem barButtonDueDate;
        private DevExpress.XtraBars.BarButtonItem barButtonBillingDate;
        private StaticText staticText4;
        private EditText txtLineTotalBalance;
        private EditText txtDifferenceOfTheMinimum;
        private Obberel.UI.Button btnAddInstallment;
        private EditTextButton txtPrjName;
        private EditText txtPrjCode;
        #endregion
        /// <summary>
        /// Order matters: controls must exist before anything else, grid columns and editors before
        /// the grid is filled, binds before FillControls, and events are signed last so no handler
        /// runs during setup.
        /// </summary>
        public ParticipationDataForm(ContractLine contractLine) {
            InitializeComponent();
            _installmentParticipationService = AppContractOneKernel.Resolve<IInstallmentParticipationService>(this);
            _lnkButtonHelper = new LinkedButtonHelper();
            // SetFormMode changes nothing when the mode is already the requested one; otherwise it
            // updates the OK button text first.
            SetFormMode(BoFormMode.fm_OK_MODE);
            _contractLine = contractLine;
            FormatProject();
            FormatGridInstallments();
            SetBinds();
            FillControls();
            FillGridViewInstallments();
            CreateContextInstallmentStatus();
            SignEvents();
        }

        private void SignEvents() {
            cmdOk.Click += CmdOk_Click;
            gridViewInstallments.CellValueChanged += GridViewInstallments_CellValueChanged;
            gridViewInstallments.ShowingEditor += GridViewInstallments_ShowingEditor;
            // Links the contract button to whatever id FillControls put into txtContractId.
            _lnkButtonHelper.SetContract(lnkContract, txtContractId);
        }

        /// <summary>
        /// Runs before a cell editor opens; setting e.Cancel keeps that cell read-only for the
        /// focused row. Each test compares the focused column, so at most one branch applies per
        /// call.
        /// </summary>
        private void GridViewInstallments_ShowingEditor(object sender, CancelEventArgs e) {
            try {
                // Unlike the branches below, this one only ever sets Cancel to true and never
                // resets it.
                if (gridViewInstallments.FocusedColumn.FieldName == Installment.FieldsName.ConfirmsParticipation)
                    if (NotEdit()) e.Cancel = true;

                if (gridViewInstallments.FocusedColumn.FieldName == Installment.FieldsName.BaseValue)
                    e.Cancel = NotEditFieldBaseValue();

                if (gridViewInstallments.FocusedColumn.FieldName == Installment.FieldsName.ParticipationValue)
                    e.Cancel = NotEditFieldParticipationValue();

                if (gridViewInstallments.FocusedColumn.FieldName == Installment.FieldsName.DocTotal)
                    e.Cancel = !EditDocTotal();

                // Both date columns are editable only while the installment status is Open.
                if (gridViewInstallments.FocusedColumn.FieldName == Installment.FieldsName.DueDate ||
                    gridViewInstallments.FocusedColumn.FieldName == Installment.FieldsName.DateBilling)
                    e.Cancel = !(GetCurrentStatus() == (int)InstallmentStatusEnum.Open);

            } catch (Exception ex) {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Reacts to committed cell edits. Date and DocTotal edits only mark the row modified,
        /// value edits recompute participation, and ticking ConfirmsParticipation starts billing at
        /// once. Every branch except an unticked checkbox ends by recomputing the minimum
        /// difference.
        /// </summary>
        private void GridViewInstallments_CellValueChanged(object sender, CellValueChangedEventArgs e) {
            try {
                var installment = gridViewInstallments.GetSelected<Installment>();
                if (e.Column.FieldName == Installment.FieldsName.DueDate ||
                    e.Column.FieldName == Installment.FieldsName.DateBilling) {
                    installment.SetModifyState();
                    // Leaving OK mode is what makes Save ask to update instead of just closing.
                    if (FormMode == BoFormMode.fm_OK_MODE) SetFormMode(BoFormMode.fm_UPDATE_MODE);
                    gridViewInstallments.RefreshData();
                }
                if (e.Column.FieldName == Installment.FieldsName.BaseValue ||
                    e.Column.FieldName == Installment.FieldsName.ParticipationValue) {
                    SetParticipation();
                    if (FormMode == BoFormMode.fm_OK_MODE) SetFormMode(BoFormMode.fm_UPDATE_MODE);

                    // A value edit on a cancelled installment while in add mode moves the form to
                    // update mode, so Save then saves rows rather than adding one.
                    var status = installment.InstallmentStatusEnum == InstallmentStatusEnum.Cancelled;

                    if (FormMode == BoFormMode.fm_ADD_MODE && status)
                        SetFormMode(BoFormMode.fm_UPDATE_MODE);

                    gridViewInstallments.RefreshData();
                }
                if (e.Column.FieldName == Installment.FieldsName.ConfirmsParticipation) {
                    // Unticking returns early, which also skips SetDifferenceOfTheMinimum at the
                    // end of the handler.
                    var can = (bool)gridViewInstallments.GetFocusedRowCellValue(Installment.FieldsName.ConfirmsParticipation);
                    if (!can) return;
                    AllowBill();
                    // Refreshes only the header controls from the database.
                    GetContractLine();
                    SetMeasuredValue(installment);
                    gridViewInstallments.RefreshData();
                }
                if (e.Column.FieldName == Installment.FieldsName.DocTotal) {
                    installment.SetModifyState();
                    // Unlike the other branches, this switches to update mode from any mode, add
                    // mode included.
                    SetFormMode(BoFormMode.fm_UPDATE_MODE);
                }
                SetDifferenceOfTheMinimum();
            } catch (Exception ex) {
                ShowMessageError(ex);
            }
        }


        /// <summary>
        /// Returns false when no row is focused, so the editor is allowed. Otherwise it asks the
        /// stored copy of the installment, not the grid row, whether participation may be edited,
        /// and also blocks rows whose grid DocTotal is zero.
        /// </summary>
        private bool NotEdit() {
            var row = gridViewInstallments.GetFocusedRow() as Installment;
            if (row is null) return false;
            var installment = DBContractOne.GetByKey<Installment>(row.Id, "Parcela");
            return installment.NotEditParticipation() || row.DocTotal == 0;
        }

        /// <summary>
        /// Save handles its own errors and may change the mode. The dialog closes with OK only when
        /// Save leaves the form in OK mode. For example, editing a date gives update mode;
        /// answering Yes saves, returns to OK mode and closes the dialog, while answering No keeps
        /// it open.
        /// </summary>
        private void CmdOk_Click(object sender, EventArgs e) {
            try {
                Save();
                if (FormMode == BoFormMode.fm_OK_MODE) {
                    DialogResult = DialogResult.OK;
                    return;
                }
            } catch (Exception emEx) {
                ShowMessageError(emEx);
            }
        }

        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so each field can be bound once and this must
        /// run only once.
        /// </summary>
        private void SetBinds() {
            _bind.Add(ContractLine.FieldsName.ContractId, txtContractId);
            _bind.Add(ContractLine.FieldsName.ItemCode, txtItemCode);
            _bind.Add(ContractLine.FieldsName.ItemName, txtItemName);

            _bind.Add(ContractLine.FieldsName.LineTotalBalance, txtLineTotalBalance);
            _bind.Add(ContractLine.FieldsName.ParticipationPercent, txtParticipationPercent);
            _bind.Add(ContractLine.FieldsName.PrjCode, txtPrjCode);

            _bind.Add(ContractLine.FieldsName.UsageId, cboUsage);
        }

        /// <summary>
        /// Copies the line's values into the bound controls, then loads the usage combo with id and
        /// description pairs from the company database.
        /// </summary>
        private void FillControls() {
            var CompanyDB = Program.GetCompanyDb();
            _bind.FillControls(_contractLine);
            cboUsage.FillValues<Usage>(CompanyDB, Usage.FieldsName.ID, Usage.FieldsName.Usage);
        }

        /// <summary>
        /// Rereads the line by Id and refills the header, for example to show a new balance after
        /// billing or saving.
        /// </summary>
        private void GetContractLine() {
            var contractLine = DBContractOne.GetByKey<ContractLine>(_contractLine.Id);
            _bind.FillControls(contractLine);
        }

        /// <summary>
        /// Attaches a choose-from-list search to the project code and name boxes; the search shows
        /// the code, name and locked columns.
        /// </summary>
        private void FormatProject() {
            var project = new ProjectCode(Program.GetCompanyDb());
            var tableQuery = new TableQuery(project, true, "T0");
            var helper = new ChooseFromListHelper(txtPrjCode, txtPrjName, tableQuery, ProjectCode.FieldsName.PrjCode, ProjectCode.FieldsName.PrjName, "Procurar Projetos");
            helper.VisbleColumns.Add(ProjectCode.FieldsName.PrjCode);
            helper.VisbleColumns.Add(ProjectCode.FieldsName.PrjName);
            helper.VisbleColumns.Add(ProjectCode.FieldsName.Locked);
        }

        /// <summary>
        /// Builds the grid columns from Installment and shows the status id through the
        /// InstallmentStatus lookup. It adds a MeasuredValue column, then limits which columns are
        /// visible and editable, assigns number editors and sets the footer sums.
        /// </summary>
        private void FormatGridInstallments() {
            var context = new DBContractOne();
            var param = gridViewInstallments.CreateFormatGridParam<InstallmentStatus>
                                              (context, Installment.FieldsName.InstallmentStatusId
                                              , TableAdapterDomain<InstallmentStatusEnum>.FieldsName.ID, TableAdapterDomain<InstallmentStatusEnum>.FieldsName.Description);
            gridViewInstallments.FormatGrid<Installment>(context, param);
            var dataColumn = new GridColumn() { FieldName = Installment.FieldsName.MeasuredValue };
            gridViewInstallments.Columns.Add(dataColumn);
            var visisbleList = new List<string> { Installment.FieldsName.InstallmentStatusId,
                                                  Installment.FieldsName.BaseValue,
                                                  Installment.FieldsName.ParticipationValue,
                                                  Installment.FieldsName.DocTotal,
                                                  Installment.FieldsName.MinimumValue,
                                                  Installment.FieldsName.MeasuredValue,
                                                  Installment.FieldsName.DocEntry,
                                                  Installment.FieldsName.DueDate,
                                                  Installment.FieldsName.DateBilling,
                                                  Installment.FieldsName.ConfirmsParticipation
                                                };
            gridViewInstallments.SetVisbleOnly(visisbleList);

            var editableList = new List<string> { Installment.FieldsName.BaseValue,
                                                  Installment.FieldsName.ConfirmsParticipation,
                                                  Installment.FieldsName.DueDate,
                                                  Installment.FieldsName.DateBilling,
                                                  Installment.FieldsName.ParticipationValue,
                                                  Installment.FieldsName.DocTotal
                                                };
            gridViewInstallments.SetEditableOnly(editableList);
            // DocEntry is visible but not editable; its linked button opens the invoice it refers
            // to.
            gridViewInstallments.Columns[Installment.FieldsName.DocEntry].OptionsColumn.ReadOnly = true;
            gridViewInstallments.Columns[Installment.FieldsName.MeasuredValue].Caption = Installment.FieldsDescription.MeasuredValue;
            // One editor instance is shared by four columns, so a change to its mask affects all
            // of them.
            var RespositoryItem = new RepositoryItemTextEdit();

            RespositoryItem.Mask.UseMaskAsDisplayFormat = true;
            RespositoryItem.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            RespositoryItem.Mask.EditMask = "n";
            gridViewInstallments.Columns[Installment.FieldsName.BaseValue].ColumnEdit = RespositoryItem;
            gridViewInstallments.Columns[Installment.FieldsName.ParticipationValue].ColumnEdit = RespositoryItem;
            gridViewInstallments.Columns[Installment.FieldsName.DocTotal].ColumnEdit = RespositoryItem;
            gridViewInstallments.Columns[Installment.FieldsName.MeasuredValue].ColumnEdit = RespositoryItem;
            gridViewInstallments.Columns[Installment.FieldsName.DocEntry].SetLinkedButton(BoLinkedObject.lf_Invoice);


            // These sums show because the grid footer is switched on at design time.
            SetSummary(gridViewInstallments, Installment.FieldsName.BaseValue, DevExpress.Data.SummaryItemType.Sum, "{0:n2}");
            SetSummary(gridViewInstallments, Installment.FieldsName.ParticipationValue, DevExpress.Data.SummaryItemType.Sum, "{0:n2}");
            SetSummary(gridViewInstallments, Installment.FieldsName.DocTotal, DevExpress.Data.SummaryItemType.Sum, "{0:n2}");
            SetSummary(gridViewInstallments, Installment.FieldsName.MinimumValue, DevExpress.Data.SummaryItemType.Sum, "{0:n2}");
            SetSummary(gridViewInstallments, Installment.FieldsName.MeasuredValue, DevExpress.Data.SummaryItemType.Sum, "{0:n2}");
            gridViewInstallments.OptionsView.ColumnAutoWidth = true;
        }

        /// <summary>
        /// Reloads every installment of the line and replaces the grid's data source with the new
        /// list, so Installment objects held from before no longer belong to the grid.
        /// MeasuredValue is derived here and not loaded: a confirmed row with DocTotal 1500 gets
        /// 1500, an unconfirmed one gets 0.
        /// </summary>
        private void FillGridViewInstallments() {
            var installments = DBContractOne.CreateObject<Installment>().GetByContractLine(_contractLine.Id);
            foreach (var item in installments) item.MeasuredValue = item.ConfirmsParticipation ? item.DocTotal : (decimal)0.00;
            gridInstallments.DataSource = installments;
            SetDifferenceOfTheMinimum();
            gridViewInstallments.BestFitColumns();
        }

        /// <summary>
        /// The service creates the installment for the line; it appears only after the grid is
        /// reloaded.
        /// </summary>
        private void AddNewRow() {
            _installmentParticipationService.SetFieldsInstallment(_contractLine.Id);
        }

        private void SetFormMode(BoFormMode pBoFormMode) {
            if (FormMode != pBoFormMode) {
                SetTextButton(cmdOk, pBoFormMode);
                FormMode = pBoFormMode;
            }
        }

        /// <summary>
        /// Dispatches on FormMode. Modes without pending edits close the dialog with OK. Add mode
        /// asks for confirmation and adds the new row, and update or edit mode asks and then saves
        /// every row. Answering No leaves the mode unchanged, and errors are shown here rather than
        /// rethrown to CmdOk_Click.
        /// </summary>
        private void Save() {
            try {
                switch (FormMode) {
                    case BoFormMode.fm_FIND_MODE:
                    case BoFormMode.fm_OK_MODE:
                    case BoFormMode.fm_VIEW_MODE:
                    case BoFormMode.fm_PRINT_MODE:
                        DialogResult = DialogResult.OK;
                        Close();
                        break;
                    case BoFormMode.fm_ADD_MODE: //Adicinar e reajustar a linha
                        var mesage = "Deseja adicionar nova parcela?";
                        if (!UserConfirm(mesage)) return;
                        AddInstallmentAndReadjustLine();
                        break;
                    case BoFormMode.fm_UPDATE_MODE: //Atualizar
                    case BoFormMode.fm_EDIT_MODE:
                        if (!UserConfirm("Deseja atualizar a(s) parcela(s)")) return;
                        SaveInstallments();
                        break;
                    default:
                        throw new NotSupportedException("Modo do Formulário não é suportado");
                }
            } catch (Exception ex) {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Reads the percent from the header box as a decimal and lets the focused row compute its
        /// own participation value from it, then marks the row modified so the save includes it.
        /// </summary>
        private void SetParticipation() {
            var row = gridViewInstallments.GetSelected<Installment>();
            var v = txtParticipationPercent.EditValue.To<decimal>();
            row.SetParticipationValue(v);
            row.SetModifyState();
        }

        /// <summary>
        /// Returns silently, still in update mode, when the grid holds no list or an empty one. The
        /// focused handle is captured first so focus can be restored once the reload has replaced
        /// the rows.
        /// </summary>
        private void SaveInstallments() {
            try {
                var currentLine = gridViewInstallments.FocusedRowHandle;
                var dataSource = gridViewInstallments.DataSource as List<Installment>;
                if (dataSource is null || dataSource.IsEmpty()) return;
                SetCursor(Cursors.WaitCursor);
                // Complete is reached only when the service call returns without throwing.
                using (TransManager transManager = TransManager.GetTrans("default")) {
                    _installmentParticipationService.SaveInstallments(dataSource);
                    transManager.Complete();
                }
                SetFormMode(BoFormMode.fm_OK_MODE);
                ShowSucessfullMessage("Operação realizada com sucesso.");
                FillGridViewInstallments();
                GetContractLine();
                SetFocusedRowHandle(currentLine);
            } catch (Exception ex) {
                ShowMessageError(ex);
            } finally {
                SetCursor(Cursors.Default);
            }
        }

        /// <summary>
        /// Sends the focused installment to billing after one or more confirmations. The row handle
        /// is taken before the try so the finally block can restore it. That block runs on every
        /// path, including a declined confirmation or an early return, and always reloads the grid
        /// and header.
        /// </summary>
        private void AllowBill() {
            var currentRow = gridViewInstallments.FocusedRowHandle;
            try {
                var installment = gridViewInstallments.GetSelected<Installment>();
                // Only a ticked row proceeds; a missing or unticked row returns here.
                if (installment is null || !installment.ConfirmsParticipation) return;
                // Throws while an add or update is still pending. The catch then unticks the
                // focused row and shows the message, so those edits have to be saved before
                // billing.
                ValidateFormMode();
                if (!UserConfirm("Deseja enviar item selecionado para faturamento?")) {
                    SetConfirmParticipation(installment);
                    return;
                }
                // A fresh copy of the line is read because its balance may have changed since the
                // form opened.
                var contractLine = DBContractOne.GetByKey<ContractLine>(_contractLine.Id, "Linha do contrato");
                _cancelInstallments = false;
                // The service decides whether this DocTotal exceeds the line's balance; only then
                // is the extra confirmation, and possibly the cancel question, asked.
                if (_installmentParticipationService.InstallmentDocTotalBiggerThenBalance(installment.DocTotal, contractLine)) {
                    var message = "O valor da parcela em aberto ultrapassa o saldo do item.\n" +
                                  "Será feito um aditivo com o valor da diferença.\n" +
                                  "Deseja continuar com o processo?";
                    if (!UserConfirm(message)) {
                        SetConfirmParticipation(installment);
                        return;
                    }
                    _cancelInstallments = false;
                    if (_installmentParticipationService.CheckIfExistInstallmentOpen(contractLine.Id)) {
                        var message2 = "Deseja cancelar as pascelas restantes?";
                        // The answer to this question is what reaches the service; in any other
                        // case the flag stays false.
                        _cancelInstallments = UserConfirm(message2);
                    }
                }
                SetCursor(Cursors.WaitCursor);
                _installmentParticipationService.AllowBill(installment, contractLine, _cancelInstallments);
                SetFormMode(BoFormMode.fm_OK_MODE);
                ShowSucessfullMessage("Operação realizada com sucesso.");
            } catch (Exception ex) {
                SetConfirmParticipation();
                ShowMessageError(ex);
            } finally {
                FillGridViewInstallments();
                GetContractLine();
                SetFocusedRowHandle(currentRow);
                SetCursor(Cursors.Default);
            }
        }
        /// <summary>
        /// Guards billing so it never runs on top of unsaved add or update work; the messages
        /// surface through the caller's catch.
        /// </summary>
        private void ValidateFormMode() {
            if (FormMode == BoFormMode.fm_ADD_MODE)
                throw new Exception("É necessário reajustar o valor da linha. Insira para criar reajuste.");

            if (FormMode == BoFormMode.fm_UPDATE_MODE)
                throw new Exception("Atualize a parcela.");
        }

        /// <summary>
        /// Without an argument it acts on the focused row. It only unticks the box in memory and
        /// redraws the grid, with no database change.
        /// </summary>
        private void SetConfirmParticipation(Installment? installment = null) {
            if (installment is null)
                installment = gridViewInstallments.GetSelected<Installment>();
            installment.ConfirmsParticipation = false;
            gridInstallments.RefreshDataSource();
        }

        /// <summary>
        /// Only Yes counts as consent; No or dismissing the box returns false.
        /// </summary>
        private bool UserConfirm(string msg) {
            var confirm = MessageBox(msg, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            return confirm == DialogResult.Yes;
        }

        /// <summary>
        /// Picks the last row whose Id is 0, a row not yet stored. With ids 12, 13, 0 it takes the
        /// third row, and with no such row it returns and leaves add mode in place.
        /// </summary>
        private void AddInstallmentAndReadjustLine() {
            try {
                var currentLine = gridViewInstallments.FocusedRowHandle;
                var dataSource = gridViewInstallments.DataSource as List<Installment>;
                var installment = dataSource?.LastOrDefault(c => c.Id == 0);
                if (installment is null) return;
                SetCursor(Cursors.WaitCursor);
                using (TransManager transManager = TransManager.GetTrans("default")) {
                    _installmentParticipationService.AddInstallment(installment, _contractLine.Id);
                    transManager.Complete();
                }
                SetFormMode(BoFormMode.fm_OK_MODE);
                ShowSucessfullMessage("Operação realizada com sucesso.");
                FillGridViewInstallments();
                GetContractLine();
                SetFocusedRowHandle(currentLine);
            } catch (Exception ex) {
                ShowMessageError(ex);
            } finally {
                SetCursor(Cursors.Default);
            }
        }

        /// <summary>
        /// A handle equal to RowCount points one past the last row and is stepped back by one. For
        /// example, handle 3 with three rows focuses handle 2; any other value is used as is.
        /// </summary>
        private void SetFocusedRowHandle(int currentLine) {
            if (currentLine == gridViewInstallments.RowCount) currentLine--;
            gridViewInstallments.FocusedRowHandle = currentLine;
        }

        /// <summary>
        /// Sets the footer aggregate and its display format for one column.
        /// </summary>
        private void SetSummary(DevExpress.XtraGrid.Views.Grid.GridView view, string columnName, SummaryItemType type, string format) {
            view.Columns[columnName].SummaryItem.SummaryType = type;
            view.Columns[columnName].SummaryItem.DisplayFormat = format;
        }

        /// <summary>
        /// Leaves the box unchanged when the grid holds no List of Installment.
        /// </summary>
        private void SetDifferenceOfTheMinimum() {
            var installments = gridViewInstallments.DataSource as List<Installment>;
            if (installments is null) return;
            txtDifferenceOfTheMinimum.EditValue = GetDifferenceOfTheMinimum(installments);
        }

        /// <summary>
        /// Sum of minimum values minus sum of participation values. Minimums 1000 and 1000 with
        /// participations 800 and 700 give 2000 minus 1500, which is 500; an empty list gives 0.
        /// </summary>
        private decimal GetDifferenceOfTheMinimum(List<Installment> isntallments) {
            return isntallments.Sum(c => c.MinimumValue) - isntallments.Sum(c => c.ParticipationValue);
        }

        /// <summary>
        /// Closed or cancelled rows are blocked. Any other row is editable only when the line's
        /// participation percent is zero.
        /// </summary>
        private bool NotEditFieldParticipationValue() {
            var status = (int)gridViewInstallments.GetFocusedRowCellValue(Installment.FieldsName.InstallmentStatusId);
            if (status == (int)InstallmentStatusEnum.Closed || status == (int)InstallmentStatusEnum.Canceled) return true;
            return _contractLine.ParticipationPercent != 0;
        }

        /// <summary>
        /// Base value may be edited only while the installment is Open.
        /// </summary>
        private bool NotEditFieldBaseValue() {
            var status = (int)gridViewInstallments.GetFocusedRowCellValue(Installment.FieldsName.InstallmentStatusId);
            return status != (int)InstallmentStatusEnum.Open;
        }

        /// <summary>
        /// DocTotal is editable only when the focused row's DocTotal is at least the current
        /// minimum difference and the row is Open. With a difference of 500, a DocTotal of 600 may
        /// be edited and one of 400 may not.
        /// </summary>
        public bool EditDocTotal() {
            var installments = gridViewInstallments.DataSource as List<Installment>;
            var diference = GetDifferenceOfTheMinimum(installments);
            var value = (decimal)gridViewInstallments.GetFocusedRowCellValue(Installment.FieldsName.DocTotal);
            return value >= diference && AllowAlterDocTotal();
        }

        /// <summary>
        /// Wired in InitializeComponent, not in SignEvents. The service creates the installment
        /// right away without changing the form mode, and failures go to the status bar instead of
        /// a message box.
        /// </summary>
        private void btnAddInstallment_Click(object sender, EventArgs e) {
            try {
                var currentLine = gridViewInstallments.FocusedRowHandle;
                if (!UserConfirm("Deseja inserir nova parcela?\n" +
                                         "Esse é um processo irreversível!")) return;
                SetCursor(Cursors.WaitCursor);
                AddNewRow();
                FillGridViewInstallments();
                SetFocusedRowHandle(currentLine);
            } catch (Exception ex) {
                SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Long, BoStatusBarMessageType.smt_Error);
            } finally {
                SetCursor(Cursors.Default);
            }
        }

        /// <summary>
        /// A missing focused row counts as not editable.
        /// </summary>
        private bool AllowAlterDocTotal() {
            var row = gridViewInstallments.GetFocusedRow() as Installment;
            if (row is null) return false;
            return row.InstallmentStatusEnum == InstallmentStatusEnum.Open;
        }

        /// <summary>
        /// Unboxes the focused row's DocTotal cell; the cast throws if the cell does not hold a
        /// decimal.
        /// </summary>
        private decimal GetCurrentDocTotal() {
            return (decimal)gridViewInstallments.GetFocusedRowCellValue(Installment.FieldsName.DocTotal);
        }

        /// <summary>
        /// Returns the raw status id so it can be compared with the enum values cast to int.
        /// </summary>
        private int GetCurrentStatus() {
            return (int)gridViewInstallments.GetFocusedRowCellValue(Installment.FieldsName.InstallmentStatusId);
        }

        /// <summary>
        /// Same rule as in FillGridViewInstallments, applied to a single row.
        /// </summary>
        private void SetMeasuredValue(Installment installment) {
            installment.MeasuredValue = installment.ConfirmsParticipation ? installment.DocTotal : (decimal)0.00;
        }

        /// <summary>
        /// Attaches the open and cancel actions as a context menu on the grid control; their
        /// enabled state is decided when the menu opens.
        /// </summary>
        private void CreateContextInstallmentStatus() {
            var popupMenu = new Obberel.UI.ContextMenu();
            _openInstallmentMenuItem = new ToolStripMenuItem("Abrir Parcela", Resources.form_list_active, OpenInstallment);
            popupMenu.Items.Add(_openInstallmentMenuItem);
            _cancelInstallmentMenuItem = new ToolStripMenuItem("Cancelar Parcela", Resources.form_list_cancel, CancelInstallment);
            popupMenu.Items.Add(_cancelInstallmentMenuItem);
            gridInstallments.ContextMenuStrip = popupMenu;
            popupMenu.Opening += ContextMenuStrip_Opening;
        }

        /// <summary>
        /// Reopen is offered only for cancelled rows and cancel only for open rows, so rows in any
        /// other status get both items disabled.
        /// </summary>
        private void ContextMenuStrip_Opening(object? sender, CancelEventArgs e) {
            try {
                var installment = gridViewInstallments.GetSelected<Installment>();
                _openInstallmentMenuItem.Enabled = installment.InstallmentStatusEnum == InstallmentStatusEnum.Cancelled;
                _cancelInstallmentMenuItem.Enabled = installment.InstallmentStatusEnum == InstallmentStatusEnum.Open;
            } catch (Exception ex) {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// The inner method may switch to the wait cursor before it returns, so the cursor is reset
        /// in finally; the grid is reloaded even when the user declined.
        /// </summary>
        private void CancelInstallment(object sender, EventArgs e) {
            try {
                var currentRow = gridViewInstallments.FocusedRowHandle;
                CancelInstallment();
                FillGridViewInstallments();
                SetFocusedRowHandle(currentRow);
            } catch (Exception ex) {
                ShowMessageError(ex);
            } finally {
                SetCursor(Cursors.Default);
            }
        }

        private void OpenInstallment(object sender, EventArgs e) {
            try {
                var currentRow = gridViewInstallments.FocusedRowHandle;
                OpenInstallment();
                FillGridViewInstallments();
                SetFocusedRowHandle(currentRow);
            } catch (Exception ex) {
                ShowMessageError(ex);
            } finally {
                SetCursor(Cursors.Default);
            }
        }

        private void SetCursor(Cursor cursor) {
            this.Cursor = cursor;
        }

        /// <summary>
        /// The confirmation comes before the checks, and the checks use the stored installment
        /// rather than the grid row: it must be Open with DocTotal zero, or an exception carries
        /// the message to the handler. The status change is made on that stored copy.
        /// </summary>
        private void CancelInstallment() {
            var installment = gridViewInstallments.GetSelected<Installment>();
            var installmentDB = DBContractOne.GetByKey<Installment>(installment.Id);
            if (!UserConfirm("Deseja realmente cancelar essa parcela?")) return;
            if (installmentDB.InstallmentStatusEnum != InstallmentStatusEnum.Open)
                throw new Exception("Parcela não está com status Aberto");
            if (installmentDB.DocTotal != 0)
                throw new Exception("Somente é permitido alterar status de parcelas com saldo zero");
            SetCursor(Cursors.WaitCursor);
            installmentDB.ChangeInstallmentStatus(InstallmentStatusEnum.Cancelled);
        }

        /// <summary>
        /// Mirrors CancelInstallment: only a stored installment that is cancelled and has DocTotal
        /// zero may go back to Open.
        /// </summary>
        private void OpenInstallment() {
            var installment = gridViewInstallments.GetSelected<Installment>();
            var installmentDB = DBContractOne.GetByKey<Installment>(installment.Id);
            if (!UserConfirm("Deseja realmente abrir essa parcela?")) return;
            if (installmentDB.InstallmentStatusEnum != InstallmentStatusEnum.Cancelled)
                throw new Exception("Parcela não está com status Cancelada");
            if (installmentDB.DocTotal != 0)
                throw new Exception("Somente é permitido alterar status de parcelas com saldo zero");
            SetCursor(Cursors.WaitCursor);
            installmentDB.ChangeInstallmentStatus(InstallmentStatusEnum.Open);
        }

        #region codigo gerado InitializeComponent
        /// <summary>
        /// Disposes the components container, which owns the popup menu and bar manager, before the
        /// base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a header group of disabled fields above a split whose top panel holds
        /// the installments grid and whose bottom panel holds the OK and add buttons. The add
        /// button's Click handler is attached here.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParticipationDataForm));
            this.staticText2 = new Obberel.UI.StaticText();
            this.txtLineTotalBalance = new Obberel.UI.EditText();
            this.lnkCardCode = new Obberel.UI.LinkedButton();
            this.txtItemCode = new Obberel.UI.EditText();
            this.txtItemName = new Obberel.UI.EditTextButton();
            this.lblCardCode = new Obberel.UI.StaticText();
            this.staticText1 = new Obberel.UI.StaticText();
            this.txtParticipationPercent = new Obberel.UI.EditText();
            this.splitClient = new Obberel.UI.SpliContainer();
            this.groupBox = new Obberel.UI.GroupBox();
            this.txtDifferenceOfTheMinimum = new Obberel.UI.EditText();
            this.staticText4 = new Obberel.UI.StaticText();
            this.lnkContract = new Obberel.UI.LinkedButton();
            this.txtContractId = new Obberel.UI.EditText();
            this.cboUsage = new Obberel.UI.ComboBox();
            this.staticText3 = new Obberel.UI.StaticText();
            this.staticTextProjectPN = new Obberel.UI.StaticText();
            this.staticText35 = new Obberel.UI.StaticText();
            this.splitContent = new Obberel.UI.SpliContainer();
            this.gridInstallments = new Obberel.UI.DataGrid();
            this.gridViewInstallments = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnAddInstallment = new Obberel.UI.Button();
            this.cmdOk = new Obberel.UI.Button();
            this.popupMenuChangeDate = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barButtonDueDate = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonBillingDate = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.txtPrjName = new Obberel.UI.EditTextButton();
            this.txtPrjCode = new Obberel.UI.EditText();
            ((System.ComponentModel.ISupportInitialize)(this.txtLineTotalBalance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtParticipationPercent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitClient)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitClient.Panel1)).BeginInit();
            this.splitClient.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitClient.Panel2)).BeginInit();
            this.splitClient.Panel2.SuspendLayout();
            this.splitClient.SuspendLayout();
            this.groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDifferenceOfTheMinimum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContractId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboUsage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContent.Panel1)).BeginInit();
            this.splitContent.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContent.Panel2)).BeginInit();
            this.splitContent.Panel2.SuspendLayout();
            this.splitContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridInstallments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewInstallments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuChangeDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrjName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrjCode.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // staticText2
            // 
            this.staticText2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.staticText2.LinkedTo = this.txtLineTotalBalance;
            this.staticText2.Location = new System.Drawing.Point(567, 13);
            this.staticText2.Name = "staticText2";
            this.staticText2.Size = new System.Drawing.Size(127, 17);
            this.staticText2.TabIndex = 17;
            this.staticText2.Text = "Saldo do Contrato";
            // 
            // txtLineTotalBalance
            // 
            this.txtLineTotalBalance.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.txtLineTotalBalance.DataSourceInformation = null;
            this.txtLineTotalBalance.DataType = Obberel.UI.BoDataType.dt_SUM;
            this.txtLineTotalBalance.Enabled = false;
            this.txtLineTotalBalance.Location = new System.Drawing.Point(694, 13);
            this.txtLineTotalBalance.Name = "txtLineTotalBalance";
            this.txtLineTotalBalance.Properties.AllowMouseWheel = false;
            this.txtLineTotalBalance.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtLineTotalBalance.Properties.Appearance.Options.UseFont = true;
            this.txtLineTotalBalance.Properties.Appearance.Options.UseTextOptions = true;
            this.txtLineTotalBalance.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtLineTotalBalance.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtLineTotalBalance.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtLineTotalBalance.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtLineTotalBalance.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtLineTotalBalance.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtLineTotalBalance.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtLineTotalBalance.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtLineTotalBalance.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtLineTotalBalance.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtLineTotalBalance.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtLineTotalBalance.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtLineTotalBalance.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtLineTotalBalance.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtLineTotalBalance.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtLineTotalBalance.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtLineTotalBalance.Properties.AutoHeight = false;
            this.txtLineTotalBalance.Properties.DisplayFormat.FormatString = "n2";
            this.txtLineTotalBalance.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtLineTotalBalance.Properties.EditFormat.FormatString = "n2";
            this.txtLineTotalBalance.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtLineTotalBalance.Properties.Mask.EditMask = "n2";
            this.txtLineTotalBalance.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtLineTotalBalance.Size = new System.Drawing.Size(100, 17);
            this.txtLineTotalBalance.TabIndex = 188;
            // 
            // lnkCardCode
            // 
            this.lnkCardCode.LinkedObjectType = Obberel.UI.BoLinkedObject.lf_Items;
            this.lnkCardCode.LinkedTo = this.txtItemCode;
            this.lnkCardCode.Location = new System.Drawing.Point(92, 32);
            this.lnkCardCode.Name = "lnkCardCode";
            this.lnkCardCode.Size = new System.Drawing.Size(20, 14);
            this.lnkCardCode.TabIndex = 15;
            this.lnkCardCode.Text = "linkedButton1";
            // 
            // txtItemCode
            // 
            this.txtItemCode.DataSourceInformation = null;
            this.txtItemCode.Enabled = false;
            this.txtItemCode.Location = new System.Drawing.Point(118, 31);
            this.txtItemCode.Name = "txtItemCode";
            this.txtItemCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtItemCode.Properties.Appearance.Options.UseFont = true;
            this.txtItemCode.Properties.Appearance.Options.UseTextOptions = true;
            this.txtItemCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtItemCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtItemCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtItemCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtItemCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtItemCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtItemCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtItemCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtItemCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtItemCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtItemCode.Properties.AutoHeight = false;
            this.txtItemCode.Properties.DisplayFormat.FormatString = "f0";
            this.txtItemCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtItemCode.Properties.EditFormat.FormatString = "f0";
            this.txtItemCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtItemCode.Size = new System.Drawing.Size(98, 17);
            this.txtItemCode.TabIndex = 14;
            // 
            // txtItemName
            // 
            this.txtItemName.DataSourceInformation = null;
            this.txtItemName.Enabled = false;
            this.txtItemName.Location = new System.Drawing.Point(217, 31);
            this.txtItemName.Name = "txtItemName";
            this.txtItemName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtItemName.Properties.Appearance.Options.UseFont = true;
            this.txtItemName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtItemName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtItemName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtItemName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtItemName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtItemName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtItemName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtItemName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtItemName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtItemName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtItemName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtItemName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtItemName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtItemName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtItemName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtItemName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtItemName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtItemName.Properties.AutoHeight = false;
            this.txtItemName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtItemName.Properties.DisplayFormat.FormatString = "f0";
            this.txtItemName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtItemName.Properties.EditFormat.FormatString = "f0";
            this.txtItemName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtItemName.Size = new System.Drawing.Size(229, 17);
            this.txtItemName.TabIndex = 16;
            // 
            // lblCardCode
            // 
            this.lblCardCode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblCardCode.LinkedTo = this.txtItemCode;
            this.lblCardCode.Location = new System.Drawing.Point(7, 31);
            this.lblCardCode.Name = "lblCardCode";
            this.lblCardCode.Size = new System.Drawing.Size(111, 17);
            this.lblCardCode.TabIndex = 13;
            this.lblCardCode.Text = "Item";
            // 
            // staticText1
            // 
            this.staticText1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.staticText1.LinkedTo = this.txtParticipationPercent;
            this.staticText1.Location = new System.Drawing.Point(567, 49);
            this.staticText1.Name = "staticText1";
            this.staticText1.Size = new System.Drawing.Size(127, 17);
            this.staticText1.TabIndex = 11;
            this.staticText1.Text = "% Participação";
            // 
            // txtParticipationPercent
            // 
            this.txtParticipationPercent.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.txtParticipationPercent.DataSourceInformation = null;
            this.txtParticipationPercent.DataType = Obberel.UI.BoDataType.dt_NUMBER;
            this.txtParticipationPercent.DecimalPlaces = 0;
            this.txtParticipationPercent.Enabled = false;
            this.txtParticipationPercent.Location = new System.Drawing.Point(694, 49);
            this.txtParticipationPercent.Name = "txtParticipationPercent";
            this.txtParticipationPercent.Properties.AllowMouseWheel = false;
            this.txtParticipationPercent.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtParticipationPercent.Properties.Appearance.Options.UseFont = true;
            this.txtParticipationPercent.Properties.Appearance.Options.UseTextOptions = true;
            this.txtParticipationPercent.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtParticipationPercent.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtParticipationPercent.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtParticipationPercent.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtParticipationPercent.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtParticipationPercent.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtParticipationPercent.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtParticipationPercent.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtParticipationPercent.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtParticipationPercent.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtParticipationPercent.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtParticipationPercent.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtParticipationPercent.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtParticipationPercent.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtParticipationPercent.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtParticipationPercent.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtParticipationPercent.Properties.AutoHeight = false;
            this.txtParticipationPercent.Properties.DisplayFormat.FormatString = "f2";
            this.txtParticipationPercent.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtParticipationPercent.Properties.EditFormat.FormatString = "f2";
            this.txtParticipationPercent.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtParticipationPercent.Properties.Mask.EditMask = "n2";
            this.txtParticipationPercent.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtParticipationPercent.Size = new System.Drawing.Size(100, 17);
            this.txtParticipationPercent.TabIndex = 41;
            // 
            // splitClient
            // 
            this.splitClient.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.splitClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitClient.Horizontal = false;
            this.splitClient.Location = new System.Drawing.Point(0, 0);
            this.splitClient.Name = "splitClient";
            this.splitClient.Panel1.Controls.Add(this.groupBox);
            this.splitClient.Panel1.Text = "Panel1";
            this.splitClient.Panel2.Controls.Add(this.splitContent);
            this.splitClient.Panel2.Padding = new System.Windows.Forms.Padding(5);
            this.splitClient.Panel2.Text = "Panel2";
            this.splitClient.Size = new System.Drawing.Size(812, 476);
            this.splitClient.SplitterPosition = 105;
            this.splitClient.TabIndex = 19;
            this.splitClient.Text = "spliContainer1";
            this.splitClient.UseDisabledStatePainter = false;
            // 
            // groupBox
            // 
            this.groupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox.Controls.Add(this.txtPrjName);
            this.groupBox.Controls.Add(this.txtPrjCode);
            this.groupBox.Controls.Add(this.txtDifferenceOfTheMinimum);
            this.groupBox.Controls.Add(this.txtLineTotalBalance);
            this.groupBox.Controls.Add(this.staticText4);
            this.groupBox.Controls.Add(this.lnkContract);
            this.groupBox.Controls.Add(this.cboUsage);
            this.groupBox.Controls.Add(this.staticText3);
            this.groupBox.Controls.Add(this.staticTextProjectPN);
            this.groupBox.Controls.Add(this.staticText35);
            this.groupBox.Controls.Add(this.txtContractId);
            this.groupBox.Controls.Add(this.txtParticipationPercent);
            this.groupBox.Controls.Add(this.txtItemCode);
            this.groupBox.Controls.Add(this.txtItemName);
            this.groupBox.Controls.Add(this.lnkCardCode);
            this.groupBox.Controls.Add(this.staticText2);
            this.groupBox.Controls.Add(this.staticText1);
            this.groupBox.Controls.Add(this.lblCardCode);
            this.groupBox.Location = new System.Drawing.Point(3, 3);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size(807, 97);
            this.groupBox.TabIndex = 0;
            this.groupBox.TabStop = false;
            // 
            // txtDifferenceOfTheMinimum
            // 
            this.txtDifferenceOfTheMinimum.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.txtDifferenceOfTheMinimum.DataSourceInformation = null;
            this.txtDifferenceOfTheMinimum.DataType = Obberel.UI.BoDataType.dt_SUM;
            this.txtDifferenceOfTheMinimum.Enabled = false;
            this.txtDifferenceOfTheMinimum.Location = new System.Drawing.Point(694, 31);
            this.txtDifferenceOfTheMinimum.Name = "txtDifferenceOfTheMinimum";
            this.txtDifferenceOfTheMinimum.Properties.AllowMouseWheel = false;
            this.txtDifferenceOfTheMinimum.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtDifferenceOfTheMinimum.Properties.Appearance.Options.UseFont = true;
            this.txtDifferenceOfTheMinimum.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDifferenceOfTheMinimum.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtDifferenceOfTheMinimum.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtDifferenceOfTheMinimum.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtDifferenceOfTheMinimum.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtDifferenceOfTheMinimum.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtDifferenceOfTheMinimum.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtDifferenceOfTheMinimum.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtDifferenceOfTheMinimum.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtDifferenceOfTheMinimum.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtDifferenceOfTheMinimum.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtDifferenceOfTheMinimum.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtDifferenceOfTheMinimum.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtDifferenceOfTheMinimum.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtDifferenceOfTheMinimum.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtDifferenceOfTheMinimum.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtDifferenceOfTheMinimum.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtDifferenceOfTheMinimum.Properties.AutoHeight = false;
            this.txtDifferenceOfTheMinimum.Properties.DisplayFormat.FormatString = "n2";
            this.txtDifferenceOfTheMinimum.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtDifferenceOfTheMinimum.Properties.EditFormat.FormatString = "n2";
            this.txtDifferenceOfTheMinimum.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtDifferenceOfTheMinimum.Properties.Mask.EditMask = "n2";
            this.txtDifferenceOfTheMinimum.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtDifferenceOfTheMinimum.Size = new System.Drawing.Size(100, 17);
            this.txtDifferenceOfTheMinimum.TabIndex = 189;
            // 
            // staticText4
            // 
            this.staticText4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.staticText4.LinkedTo = this.txtDifferenceOfTheMinimum;
            this.staticText4.Location = new System.Drawing.Point(567, 31);
            this.staticText4.Name = "staticText4";
            this.staticText4.Size = new System.Drawing.Size(127, 17);
            this.staticText4.TabIndex = 186;
            this.staticText4.Text = "Diferença do Mínimo";
            // 
            // lnkContract
            // 
            this.lnkContract.LinkedTo = this.txtContractId;
            this.lnkContract.Location = new System.Drawing.Point(92, 13);
            this.lnkContract.Name = "lnkContract";
            this.lnkContract.Size = new System.Drawing.Size(20, 14);
            this.lnkContract.TabIndex = 184;
            this.lnkContract.Text = "linkedButton1";
            // 
            // txtContractId
            // 
            this.txtContractId.DataSourceInformation = null;
            this.txtContractId.DataType = Obberel.UI.BoDataType.dt_NUMBER;
            this.txtContractId.Enabled = false;
            this.txtContractId.Location = new System.Drawing.Point(118, 13);
            this.txtContractId.Name = "txtContractId";
            this.txtContractId.Properties.AllowMouseWheel = false;
            this.txtContractId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtContractId.Properties.Appearance.Options.UseFont = true;
            this.txtContractId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtContractId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtContractId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtContractId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtContractId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtContractId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtContractId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtContractId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtContractId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtContractId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtContractId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtContractId.Properties.AutoHeight = false;
            this.txtContractId.Properties.DisplayFormat.FormatString = "f0";
            this.txtContractId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtContractId.Properties.EditFormat.FormatString = "f0";
            this.txtContractId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtContractId.Properties.Mask.EditMask = "f0";
            this.txtContractId.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtContractId.Size = new System.Drawing.Size(98, 17);
            this.txtContractId.TabIndex = 170;
            // 
            // cboUsage
            // 
            this.cboUsage.DataSourceInformation = null;
            this.cboUsage.Enabled = false;
            this.cboUsage.Location = new System.Drawing.Point(118, 67);
            this.cboUsage.Name = "cboUsage";
            this.cboUsage.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cboUsage.Properties.Appearance.Options.UseFont = true;
            this.cboUsage.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cboUsage.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cboUsage.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cboUsage.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.cboUsage.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.cboUsage.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.cboUsage.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cboUsage.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.cboUsage.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.cboUsage.Properties.AutoHeight = false;
            this.cboUsage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboUsage.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboUsage.ShowTextCombo = Obberel.UI.eShowTextCombo.st_IDDescription;
            this.cboUsage.Size = new System.Drawing.Size(328, 17);
            this.cboUsage.TabIndex = 183;
            this.cboUsage.ValueAlign = Obberel.UI.eValueAlign.va_LEFT;
            // 
            // staticText3
            // 
            this.staticText3.LinkedTo = this.cboUsage;
            this.staticText3.Location = new System.Drawing.Point(7, 67);
            this.staticText3.Name = "staticText3";
            this.staticText3.Size = new System.Drawing.Size(111, 17);
            this.staticText3.TabIndex = 177;
            this.staticText3.Text = "Utilização";
            // 
            // staticTextProjectPN
            // 
            this.staticTextProjectPN.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.staticTextProjectPN.LinkedTo = this.txtPrjCode;
            this.staticTextProjectPN.Location = new System.Drawing.Point(7, 49);
            this.staticTextProjectPN.Name = "staticTextProjectPN";
            this.staticTextProjectPN.Size = new System.Drawing.Size(111, 17);
            this.staticTextProjectPN.TabIndex = 176;
            this.staticTextProjectPN.Text = "Projeto";
            // 
            // staticText35
            // 
            this.staticText35.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.staticText35.LinkedTo = this.txtContractId;
            this.staticText35.Location = new System.Drawing.Point(7, 13);
            this.staticText35.Name = "staticText35";
            this.staticText35.Size = new System.Drawing.Size(111, 17);
            this.staticText35.TabIndex = 172;
            this.staticText35.Text = "Contrato";
            // 
            // splitContent
            // 
            this.splitContent.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            this.splitContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContent.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.splitContent.Horizontal = false;
            this.splitContent.Location = new System.Drawing.Point(5, 5);
            this.splitContent.Name = "splitContent";
            this.splitContent.Panel1.Controls.Add(this.gridInstallments);
            this.splitContent.Panel1.Text = "Panel1";
            this.splitContent.Panel2.Controls.Add(this.btnAddInstallment);
            this.splitContent.Panel2.Controls.Add(this.cmdOk);
            this.splitContent.Panel2.Text = "Panel2";
            this.splitContent.Size = new System.Drawing.Size(802, 355);
            this.splitContent.SplitterPosition = 40;
            this.splitContent.TabIndex = 0;
            this.splitContent.Text = "spliContainer2";
            // 
            // gridInstallments
            // 
            this.gridInstallments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridInstallments.DontSavePosition = false;
            this.gridInstallments.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridInstallments.Location = new System.Drawing.Point(0, 0);
            this.gridInstallments.MainView = this.gridViewInstallments;
            this.gridInstallments.Name = "gridInstallments";
            this.gridInstallments.Size = new System.Drawing.Size(802, 309);
            this.gridInstallments.TabIndex = 11;
            this.gridInstallments.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewInstallments});
            // 
            // gridViewInstallments
            // 
            this.gridViewInstallments.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewInstallments.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.gridViewInstallments.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewInstallments.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewInstallments.Appearance.HeaderPanel.Image = ((System.Drawing.Image)(resources.GetObject("gridViewInstallments.Appearance.HeaderPanel.Image")));
            this.gridViewInstallments.Appearance.HeaderPanel.Options.UseImage = true;
            this.gridViewInstallments.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewInstallments.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewInstallments.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewInstallments.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewInstallments.GridControl = this.gridInstallments;
            this.gridViewInstallments.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.gridViewInstallments.Name = "gridViewInstallments";
            this.gridViewInstallments.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewInstallments.OptionsCustomization.AllowFilter = false;
            this.gridViewInstallments.OptionsCustomization.AllowGroup = false;
            this.gridViewInstallments.OptionsCustomization.AllowSort = false;
            this.gridViewInstallments.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewInstallments.OptionsView.ColumnAutoWidth = false;
            this.gridViewInstallments.OptionsView.ShowFooter = true;
            this.gridViewInstallments.OptionsView.ShowGroupPanel = false;
            // 
            // btnAddInstallment
            // 
            this.btnAddInstallment.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnAddInstallment.Location = new System.Drawing.Point(692, 10);
            this.btnAddInstallment.Name = "btnAddInstallment";
            this.btnAddInstallment.Size = new System.Drawing.Size(100, 23);
            this.btnAddInstallment.TabIndex = 15;
            this.btnAddInstallment.Text = "Adicionar Parcela";
            this.btnAddInstallment.Click += new System.EventHandler(this.btnAddInstallment_Click);
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.cmdOk.Location = new System.Drawing.Point(7, 10);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 14;
            this.cmdOk.Text = "Ok";
            // 
            // popupMenuChangeDate
            // 
            this.popupMenuChangeDate.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonDueDate),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonBillingDate)});
            this.popupMenuChangeDate.Manager = this.barManager1;
            this.popupMenuChangeDate.Name = "popupMenuChangeDate";
            // 
            // barButtonDueDate
            // 
            this.barButtonDueDate.Caption = "de Vencimento";
            this.barButtonDueDate.Id = 0;
            this.barButtonDueDate.Name = "barButtonDueDate";
            // 
            // barButtonBillingDate
            // 
            this.barButtonBillingDate.Caption = "de Faturamento";
            this.barButtonBillingDate.Id = 1;
            this.barButtonBillingDate.Name = "barButtonBillingDate";
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonDueDate,
            this.barButtonBillingDate});
            this.barManager1.MaxItemId = 2;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(812, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 476);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(812, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 476);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(812, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 476);
            // 
            // txtPrjName
            // 
            this.txtPrjName.DataSourceInformation = null;
            this.txtPrjName.Enabled = false;
            this.txtPrjName.Location = new System.Drawing.Point(217, 49);
            this.txtPrjName.Name = "txtPrjName";
            this.txtPrjName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtPrjName.Properties.Appearance.Options.UseFont = true;
            this.txtPrjName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtPrjName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPrjName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtPrjName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtPrjName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtPrjName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtPrjName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPrjName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtPrjName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtPrjName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtPrjName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtPrjName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPrjName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtPrjName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtPrjName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtPrjName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtPrjName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPrjName.Properties.AutoHeight = false;
            this.txtPrjName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtPrjName.Properties.DisplayFormat.FormatString = "f0";
            this.txtPrjName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtPrjName.Properties.EditFormat.FormatString = "f0";
            this.txtPrjName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtPrjName.Size = new System.Drawing.Size(229, 17);
            this.txtPrjName.TabIndex = 191;
            // 
            // txtPrjCode
            // 
            this.txtPrjCode.DataSourceInformation = null;
            this.txtPrjCode.Enabled = false;
            this.txtPrjCode.Location = new System.Drawing.Point(118, 49);
            this.txtPrjCode.Name = "txtPrjCode";
            this.txtPrjCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtPrjCode.Properties.Appearance.Options.UseFont = true;
            this.txtPrjCode.Properties.Appearance.Options.UseTextOptions = true;
            this.txtPrjCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPrjCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtPrjCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtPrjCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtPrjCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtPrjCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtPrjCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtPrjCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtPrjCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtPrjCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtPrjCode.Properties.AutoHeight = false;
            this.txtPrjCode.Properties.DisplayFormat.FormatString = "f0";
            this.txtPrjCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtPrjCode.Properties.EditFormat.FormatString = "f0";
            this.txtPrjCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtPrjCode.Size = new System.Drawing.Size(98, 17);
            this.txtPrjCode.TabIndex = 190;
            // 
            // ParticipationDataForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(812, 476);
            this.Controls.Add(this.splitClient);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.IconOptions.ShowIcon = false;
            this.Name = "ParticipationDataForm";
            this.Text = "Dados da Participação";
            ((System.ComponentModel.ISupportInitialize)(this.txtLineTotalBalance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtParticipationPercent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitClient.Panel1)).EndInit();
            this.splitClient.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitClient.Panel2)).EndInit();
            this.splitClient.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitClient)).EndInit();
            this.splitClient.ResumeLayout(false);
            this.groupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtDifferenceOfTheMinimum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContractId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboUsage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContent.Panel1)).EndInit();
            this.splitContent.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContent.Panel2)).EndInit();
            this.splitContent.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContent)).EndInit();
            this.splitContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridInstallments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewInstallments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuChangeDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrjName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrjCode.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
