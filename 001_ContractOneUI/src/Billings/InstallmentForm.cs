/*
 * Shows the installments of one contract line in an editable grid and lets the user regenerate,
 * re-date, discount, prorate, import and export them. The constructor turns the contract status,
 * settings and permissions into flags, fills the grid from the line's installments, keeps a
 * snapshot list of them, and only then wires most event handlers. Grid edit events mark rows as
 * modified and raise three save flags. The OK button reads those flags to update or save the
 * touched rows and check totals, then SaveInstallment writes the grid list back to the line or
 * closes the dialog. Cancel puts the snapshot back on the line, and several buttons open modeless
 * child forms whose results are picked up when those forms close.
 */
using System.Windows.Forms;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Billings.Interfaces;
using ContractOne.DI.Contracts.Billings.Services;
using ContractOne.DI.Contracts.Drafts;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo.AdministrationServices;
using ContractOne.DI.Settings;
using ContractOne.UI.Contracts.Drafts;
using ContractOne.UI.Exceptions;
using ContractOne.UI.Extensions;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.DI;
using Obberel.DI.B1.UserPermissions;
using Obberel.DI.Logs;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Permissions;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using ContractOne.DependencyInjection;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;

namespace ContractOne.UI.Billings
{
    public class InstallmentForm : Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// Services resolved from the container in the constructor; the prorated service is created
        /// directly.
        /// </summary>
        private IInstallmentRepository _installmentRepository;
        private IInstallmentService _installmentService;
        private IInstallmentProratedService _proratedServ;
        private IAdministrationSboService _admService;
        private IInstallmentExportationService _exportationService;

        /// <summary>
        /// The line being edited; every handler reads and writes installments through it rather
        /// than through the grid alone.
        /// </summary>
        private ContractLine contractLine;
        /// <summary>
        /// Snapshot of the line's installments taken when the dialog opens. Cancel restores it, OK
        /// sums and filters it, and SetInstallmentsToUpdate compares the grid against it to find
        /// added and removed rows. An import replaces it.
        /// </summary>
        private List<Installment> InitListInstallment;
        /// <summary>
        /// Filled only when the prorated form closes with OK; OK passes it to SetInstFromProrated.
        /// </summary>
        private List<InstallmentProrated> Prorateds { get; set; }
        /// <summary>
        /// Starts from the line's prorated base value and is replaced by the value chosen in the
        /// prorated form.
        /// </summary>
        private decimal ProratedBaseValue { set; get; }
        /// <summary>
        /// Current dialog mode. It drives the OK button text and what SaveInstallment does, and it
        /// moves between OK and EDIT as the user saves or changes base days.
        /// </summary>
        private BoFormMode _mode;
        private readonly ContractStatusEnum _contractStatus;
        private readonly Contract _contract;
        /// <summary>
        /// Save flags raised by gridViewLines_CellValueChanged and read by cmdOK_Click. They are
        /// never lowered, so once a column has been edited its save branch runs on every later OK
        /// click.
        /// </summary>
        private bool saveInstallmentsWithDiscPercent;
        private bool saveInstallmentsByMeasuredInstallment;
        private bool saveInstallments;

        /// <summary>
        /// Getter-only auto property, so it can be assigned only in the constructor and stays fixed
        /// for the dialog's lifetime.
        /// </summary>
        private bool _canEditContractPending { get; }
        /// <summary>
        /// True only for an active or approved contract whose line is billed by measured
        /// installment, is not in total disagreement or conclusion, still has a positive balance,
        /// and was opened in edit or update mode.
        /// </summary>
        private bool _canEditDocTotalByMeasuredInstallment { get; }

        private ContractOne.DI.Settings.Setting _setting;

        /// <summary>
        /// Number of decimal places used to format the discount percent column, read per company
        /// database.
        /// </summary>
        private short _percentDesc;

        private System.ComponentModel.IContainer components = null;


        #region "MÉTODOS"
        /// <summary>
        /// The order of steps matters: services and the contract must be set before the flags are
        /// computed, the line field before InitializeForm reads it, and FillControls before
        /// SetEditable reads the participation checkbox.
        /// </summary>
        public InstallmentForm(ContractLine contractLine, BoFormMode pMode, Contract contract)
        {
            InitializeComponent();
            SetAllText();

            var codEmpresa = Program.GetCompanyDb();
            _admService = AppContractOneKernel.Resolve<IAdministrationSboService>(this);
            _installmentRepository = AppContractOneKernel.Resolve<IInstallmentRepository>(this);
            _installmentService = AppContractOneKernel.Resolve<IInstallmentService>(this);
            _exportationService = AppContractOneKernel.Resolve<IInstallmentExportationService>(this);
            _proratedServ = new InstallmentProratedService();


            _contract = contract;


            _setting = Setting.GetSetting();
            // Read once here; the same call is repeated in FillControls instead of reusing this
            // field.
            _canEditContractPending = _contract.CanEditContractPendingWithStatus(_setting);

            SetLabelCurrency();
            _contractStatus = _contract.ContractStatusEnum;
            // Used by FormatLine as "n" plus this count, so a value of 2 gives the format "n2".
            _percentDesc = _admService.GetPercentDesc(codEmpresa);


            // Status gate: only PendingCorrection or PendingApproval contracts keep the caller's mode.
            // Any other status opens the dialog in OK mode, so the button just closes it.
            _mode = _contractStatus == ContractStatusEnum.PendingCorrection || _contractStatus == ContractStatusEnum.PendingApproval
                ? pMode
                : BoFormMode.fm_OK_MODE;

            // Uses the constructor parameter, not the field, because the field is only assigned
            // further down.
            _canEditDocTotalByMeasuredInstallment = (_contract.IsActived() || _contract.IsApproved()) &&
                                                    contractLine.IsBillingByMeasuredInstallment() &&
                                                    !contractLine.IsDisagreementTotalOrConclusion() &&
                                                    contractLine.LineTotalBalance > 0 &&
                                                    (BoFormMode.fm_EDIT_MODE.Equals(pMode) ||
                                                     BoFormMode.fm_UPDATE_MODE.Equals(pMode));

            // Sets the OK button's behaviour and caption from the gated mode, not from the mode
            // the caller asked for.
            UpdateFormMode(cmdOK, _mode);
            SetTextButtonTranslation(cmdOK, _mode);

            this.contractLine = contractLine;
            // Snapshot for Cancel and for the comparisons made on OK.
            InitListInstallment = this.contractLine.GetInstallments();
            Prorateds = new List<InstallmentProrated>();
            ProratedBaseValue = contractLine.ProratedBaseValue;

            // Fills the day and month combos before InitializeForm so the billing group box has
            // values when FillControls and SetEditable run.
            InitializeDateBillingCombos();

            InitializeForm();

            // Runs after InitializeForm, because it reads chkByParticipation.Checked, which
            // FillControls has just set.
            SetEditable();

            FormatDocEntry();
            // Runs before the SelectedIndexChanged handlers are attached below, so restoring the
            // saved base days does not mark the line as modified or switch the form to edit mode.
            FillCombosFromDayBase();

            AddMenuItemViewInstallmentLog();
            SetImportButtonState();
            SetExportButtonState();

            // These handlers are attached only after every control has been filled, so the initial
            // values written by FillControls and FillCombosFromDayBase don't fire them. The
            // designer already wires gridViewLines_ShowingEditor, so two ShowingEditor handlers
            // run, the designer's one first.
            txtParticipationPercent.Validating += new CancelEventHandler(TxtParticipationPercent_Validating);
            editDateTimeFirstDueDate.LostFocus += new EventHandler(editDateTimeFirstDueDate_EditValueLostFocus);
            cbBaseDayOfDueDate.SelectedIndexChanged += CbBaseDayOfDueDate_SelectedIndexChanged;
            cbBaseDayOfBilling.SelectedIndexChanged += CbBaseDayOfBilling_SelectedIndexChanged;
            chkProrated.CheckedChanged += ChkProrated_CheckedChanged;
            gridViewLines.ShowingEditor += GridViewLines_ShowingEditor;
            gridViewLines.ValidatingEditor += GridViewLines_ValidatingEditor;
            gridViewLines.CellValueChanged += gridViewLines_CellValueChanged;
            btnExportXLS.Click += BtnExportXLS_Click;
        }

        /// <summary>
        /// Exports only the installments returned by GetInstallmentsDontClosed. An empty or null
        /// result shows a dedicated error and opens no dialog.
        /// </summary>
        private void BtnExportXLS_Click(object sender, EventArgs e)
        {
            try
            {
                // Validar se existem parcelas
                var installments = contractLine.GetInstallmentsDontClosed();
                
                if (installments == null || !installments.Any())
                {
                    ShowMessageError(new NoInstallmentsToExportException(), false);
                    return;
                }

                // Exibir diálogo para salvar o arquivo
                using (var saveFileDialog = new System.Windows.Forms.SaveFileDialog())
                {
                    saveFileDialog.Filter = "Arquivo Excel (*.xlsx)|*.xlsx".i18n();
                    saveFileDialog.Title = "Exportar Parcelas";
                    // Default name is built from the item code plus a yyyyMMdd_HHmmss timestamp,
                    // so repeated exports don't overwrite each other.
                    saveFileDialog.FileName = $"Parcelas_{contractLine.ItemCode}_{System.DateTime.Now:yyyyMMdd_HHmmss}.xlsx";

                    // Nothing is written if the user cancels the save dialog.
                    if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // Chamar serviço de exportação
                        _exportationService.ExportInstallments(
                            installments,
                            saveFileDialog.FileName,
                            _contract,
                            contractLine
                        );

                        // Mostrar mensagem de sucesso
                        SetTextOnStatusBar(
                            "Exportação concluída com sucesso!".i18n(),
                            BoMessageTime.Short,
                            BoStatusBarMessageType.smt_Success);

                        // Perguntar se deseja abrir o arquivo
                        if (UserConfirm("Deseja abrir o arquivo exportado?".i18n()))
                        {
                            // UseShellExecute makes the operating system open the file with the
                            // program registered for .xlsx.
                            Process.Start(new ProcessStartInfo(saveFileDialog.FileName) { UseShellExecute = true });
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any failure in the export service or file access is shown to the user instead of
                // escaping the click handler.
                ShowMessageError(ex, false);
            }
        }


        #region "INFO: Métodos chamados"
        /// <summary>
        /// Decides per cell whether the grid may open an editor. Setting e.Cancel keeps the cell
        /// read-only for this edit only, on top of the column-level AllowEdit settings from
        /// FormatLine and SetEditable.
        /// </summary>
        private void GridViewLines_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                var installment = GetSelectedInstallment();
                if (installment == null) return;
                // When the contract does not allow detail editing, every cell is locked, whatever
                // its column.
                if(!_contract.IsEditDetailsContract())
                {
                    e.Cancel = true;
                    return;
                }


                // The negations reduce to: the focused column is DiscPercent, DateBilling or
                // DueDate. For those columns closed installments are locked and all others are
                // editable.
                if(!(!IsEditingDiscPercent() && !IsEditValueBillingDate(gridViewLines)) || IsEditValueDueDate(gridViewLines))
                {
                    e.Cancel = installment.IsClosed();
                }


                if(IsEditingDocTotal())
                {
                    // Measured-installment editing takes precedence and returns early. Otherwise
                    // DocTotal needs the pending-edit permission.
                    if(_canEditDocTotalByMeasuredInstallment) return;
            
                    if(!_canEditContractPending) e.Cancel = true;
                }

                if(IsEditingReferenceDateInitial() || IsEditingReferenceDateFinal())
                {
                    // Reference dates can only change on open installments.
                    e.Cancel = !installment.IsOpen;
                }
            }
            catch (System.Exception ex)
            {
                // On any error the editor stays closed and the message goes to the status bar
                // instead of a dialog.
                e.Cancel = true;
                SetTextOnStatusBar(ex.Message, BoMessageTime.Short, BoStatusBarMessageType.smt_Error);
            }
        }

        /// <summary>
        /// Runs when the user commits a cell value. Throwing inside the try rejects the value and
        /// shows the exception text as the cell error.
        /// </summary>
        private void GridViewLines_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            try
            {
                var installment = gridViewLines.GetSelected<Installment>();

                // Rows with status None are treated as not yet saved and may be edited. Any other
                // status must be open.
                if(installment != null && (!InstallmentStatusEnum.None.Equals(installment.InstallmentStatusEnum) && !installment.IsOpen)) 
                throw new System.Exception("Parcela não está aberta.".i18n());

                if(IsEditingDiscPercent())
                {
                    // Only negative percents are rejected here, so a value of 0 is accepted.
                    if(e.Value.To<decimal>() < 0) throw new System.Exception("Percentual de desconto inválido.".i18n());
                }

                if(IsEditingDocTotal())
                {
                    // For measured installments the new total is checked against stored data and
                    // service rules before the grid accepts it.
                    if(_canEditDocTotalByMeasuredInstallment) FastValidationToSetDocTotalOfInstallments();
                }
            }
            catch (System.Exception ex)
            {
                e.Valid = false;
                e.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Writes the flag to the line at once and shows the prorated button only while the box is
        /// checked.
        /// </summary>
        private void ChkProrated_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                contractLine.Prorated = chkProrated.Checked;
                btnSetProrateds.Visible = chkProrated.Checked;
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Both base-day handlers store the combo index on the line and may switch the form into
        /// edit mode; see SetDateBillingBaseDay and SetDueDateBaseDay.
        /// </summary>
        private void CbBaseDayOfBilling_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                SetDateBillingBaseDay();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void CbBaseDayOfDueDate_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
               SetDueDateBaseDay();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Copies the percent to the line when the box loses focus, so the line always holds the
        /// last value the user typed.
        /// </summary>
        private void TxtParticipationPercent_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                  contractLine.ParticipationPercent = txtParticipationPercent.EditValue.To<decimal>();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Context-menu handler added by AddMenuItemViewInstallmentLog.
        /// </summary>
        private void mnuViewInstallmentLog(object sender, EventArgs e)
        {
            try
            {
                ShowChangeLogForm();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }
        #endregion

        //Combos de dia/mês da data base de faturamento
        private void InitializeDateBillingCombos()
        {
            // Adds keys "1" to "31". The interpolated format is just "0", so each value prints as
            // a plain integer.
            for (var i = 0; i < 31; i++)
            {
                comboBoxDay.ValidValues.Add((i + 1).ToString($"{0}"), "");
            }

            comboBoxMonth.ValidValues.Add(BillingMonthEnum.CurrentMonth, "Mês Corrente".i18n());
            comboBoxMonth.ValidValues.Add(BillingMonthEnum.LastMonth, "Mês Anterior".i18n());

            // Both combos start on the first entry (day 1, current month) rather than on the
            // line's stored values.
            this.comboBoxMonth.SelectedIndex = 0;
            this.comboBoxDay.SelectedIndex = 0;
        }

        /// <summary>
        /// Index 0 is a blank entry, so each day's combo index equals the day number (day 15 sits
        /// at index 15). This lets SetDueDateBaseDay and SetDateBillingBaseDay store SelectedIndex
        /// directly, with 0 meaning no base day.
        /// </summary>
        private void FillCombosFromDayBase()
        {
            cbBaseDayOfDueDate.ValidValues.Add("", "");
            cbBaseDayOfBilling.ValidValues.Add("", "");

            for (int i = 1; i <= 31; i++)
            {
                this.cbBaseDayOfDueDate.ValidValues.Add(i + "", "");
                this.cbBaseDayOfBilling.ValidValues.Add(i + "", "");
            }

            cbBaseDayOfDueDate.SelectedIndex = contractLine.DueDateBaseDay;
            cbBaseDayOfBilling.SelectedIndex = contractLine.DateBillingBaseDay;
        }

        /// <summary>
        /// Applies the chosen day and month choice to the billing dates of the line's installments,
        /// redraws the grid and marks the line modified.
        /// </summary>
        private void buttonApply_Click(object sender, EventArgs e)
        {
            contractLine.SetDateBillingFromInstallments((BillingMonthEnum)comboBoxMonth.Selected.Value, comboBoxDay.Selected.Value.To<int>());
            dataGridLine.RefreshDataSource();
            contractLine.SetModifyState();
        }

        //Metodo de inicialização de valores no form
        private void InitializeForm()
        {
            DBContractOne db = new DBContractOne();
            //Configura o grid
            FormatLine(db);

            //Busca as linhas
            gridViewLines.GridControl.DataSource = contractLine.GetInstallments();

            // In add mode the installment count can be typed only for lines billed by contract;
            // SetEditable may still disable the box afterwards.
            if(IsAddMode() && contractLine.IsBillingByContract())
                this.editTextInstamentQuantity.Enabled = true;


            FillControls();
        }

        /// <summary>
        /// Sets up lookups, visible and editable columns, number formats, the DocTotal footer sum
        /// and the DocEntry link button.
        /// </summary>
        private void FormatLine(DBContractOne db)
        {
            var installmentStatus = GridViewExtensionAdapter.CreateFormatGridParam<InstallmentStatus>(
                                                                                                      db,
                                                                                                      Installment.FieldsName.InstallmentStatusId,
                                                                                                      InstallmentStatus.FieldsName.ID,
                                                                                                      InstallmentStatus.FieldsName.Description);

            // Maps the DiscountContractInstallment column to the service's value-to-text
            // dictionary so the grid shows text instead of raw values.
            var discCont = new KeyValuePair<string, Dictionary<object, string>>(Installment.FieldsName.DiscountContractInstallment,
                                                                                          _installmentService.GetDefaultReasonPlaceEnumDictionary());

            gridViewLines.FormatGrid<Installment>(db, installmentStatus,
                                                                discCont);

            var visible = new List<string>()
                          {
                              Installment.FieldsName.Sequence,
                              Installment.FieldsName.DueDate,
                              Installment.FieldsName.InstallmentStatusId,
                              Installment.FieldsName.DocTotal,
                              Installment.FieldsName.DocEntry,
                              Installment.FieldsName.DateBilling,
                              Installment.FieldsName.DiscPercent,
                              Installment.FieldsName.Discount,
                              Installment.FieldsName.ReferenceDateInitial,
                              Installment.FieldsName.ReferenceDateFinal,
                              Installment.FieldsName.DiscountContractInstallment
                          };

            gridViewLines.SetVisbleOnly(visible);

            var editable = new List<string>()
                           {
                               Installment.FieldsName.DueDate,
                               Installment.FieldsName.DateBilling,
                               Installment.FieldsName.DocTotal,
                               Installment.FieldsName.DiscPercent,
                               Installment.FieldsName.Discount,
                               Installment.FieldsName.ReferenceDateInitial,
                               Installment.FieldsName.ReferenceDateFinal,
                               Installment.FieldsName.DiscountContractInstallment
                           };

            // MinimumValue starts hidden; chkByParticipation_CheckedChanged shows it while
            // participation is checked.
            gridViewLines.Columns[Installment.FieldsName.MinimumValue].Visible = false;
            gridViewLines.SetEditableOnly(editable);
            GridViewFormatHelper.FormatNumericColumn(gridViewLines, "n6",  new [] {Installment.FieldsName.DocTotal, Installment.FieldsName.MinimumValue});
            // Footer shows the sum of DocTotal with six decimals, matching the column format.
            gridViewLines.Columns[Installment.FieldsName.DocTotal].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            gridViewLines.Columns[Installment.FieldsName.DocTotal].SummaryItem.DisplayFormat = "{0:n6}";
            gridViewLines.Columns[Installment.FieldsName.MinimumValue].SummaryItem.DisplayFormat = "{0:n6}";
            // Without the pending-edit permission, editing the date columns depends on the user's
            // date permissions and on the contract.
            if(!_canEditContractPending)
            {
                SetColunsDueDateEdit(gridViewLines);
                SetColunsBillingDateEdit(gridViewLines);
            }


            SetLinkedButton();


            gridViewLines.Columns[Installment.FieldsName.DiscPercent].ToolTip = "Desconto da pré-fatura".i18n();

            // Discount percent uses the company's decimal count instead of the fixed six used for
            // amounts.
            GridViewFormatHelper.FormatNumericColumn(gridViewLines, $"n{_percentDesc}",  new [] {Installment.FieldsName.DiscPercent});
            gridViewLines.BestFitColumns();
        }


        /// <summary>
        /// The billing date column is locked only when the user lacks the change-billing-date
        /// permission and the contract reports date editing. In every other case it stays editable
        /// and a confirm-on-change handler is attached.
        /// </summary>
        private void SetColunsBillingDateEdit(GridView gridView)
        {
            if (!Permission.HasPermission(Security.AllowChangeBillingDate, PermissionType.View, false) && _contract.IsEditDateInstallment())
            {
                gridView.Columns[Installment.FieldsName.DateBilling].OptionsColumn.AllowEdit = false;
            }
            else
            {
                gridView.Columns[Installment.FieldsName.DateBilling].OptionsColumn.AllowEdit = true;
                gridView.CellValueChanged += GridView_CellValueChangedBillingDate;
            }
        }

        /// <summary>
        /// Asks for confirmation after a billing date cell changes. On No the row is re-read with
        /// GetByKey and the grid redrawn, which drops the typed value from view. On Yes
        /// ChangeDateBilling is called with the value now in the row.
        /// </summary>
        private void GridView_CellValueChangedBillingDate(object sender, CellValueChangedEventArgs e)
        { 
            var gridView = sender as GridView;
            
       
            // Returns early unless the focused column is DateBilling, because this handler is
            // attached to every cell change of the view.
            if (ContractOne.Domain.Extensions.ConvertionsExtensions.IsZeroOrNull(gridView) || !IsEditValueBillingDate(gridView)) return;

            var installment = gridView.GetSelected<Installment>();

            if (ContractOne.Domain.Extensions.ConvertionsExtensions.IsZeroOrNull(installment)) return;

            string message = "Deseja realmente alterar a data de faturamento base.".i18n();

            if (MessageBox(message, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) != DialogResult.Yes)
            {
                installment.GetByKey();

                dataGridLine.RefreshDataSource();
            }
            else
            {
                var dueDate = installment.DateBilling;

                installment.ChangeDateBilling(dueDate);
       
                SetTextOnStatusBar("A data de faturamento foi alterada de acordo com o novo vencimento".i18n(), Obberel.UI.BoMessageTime.Long, BoStatusBarMessageType.smt_Warning);

            }
        }


        private bool IsEditValueBillingDate(GridView view)
        {
            return view.FocusedColumn.FieldName == Installment.FieldsName.DateBilling;
        }

        /// <summary>
        /// Same rule as SetColunsBillingDateEdit, but for the due date column and its own
        /// permission.
        /// </summary>
        private void SetColunsDueDateEdit(GridView gridView)
        {
            if(!Permission.HasPermission(Security.AllowChangeDueDateOfInstallment, PermissionType.View, false) 
               && _contract.IsEditDateInstallment())
            {
                gridView.Columns[Installment.FieldsName.DueDate].OptionsColumn.AllowEdit = false;                
            }
            else
            {
                gridView.Columns[Installment.FieldsName.DueDate].OptionsColumn.AllowEdit = true;
                gridView.CellValueChanged += GridView_CellValueChangedDateDue;    
                
            }

        }


        /// <summary>
        /// Confirms due date changes the same way as the billing date handler. It reads the
        /// selected row from gridViewLines rather than from the sender.
        /// </summary>
        private void GridView_CellValueChangedDateDue(object sender, EventArgs e)
        {
            var gridView = sender as GridView;

            if(ContractOne.Domain.Extensions.ConvertionsExtensions.IsZeroOrNull(gridView)) return;

            var installment = gridViewLines.GetSelected<Installment>();

            if (installment == null) return;

            if (IsEditValueDueDate(gridView))
            {
                string message = "Deseja realmente alterar a data de vencimento da parcela.".i18n();
                
                if (MessageBox(message, MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    installment.GetByKey();
                    dataGridLine.RefreshDataSource();
                }  
                else
                {
                    var dueDate = installment.DueDate;

                    installment.ChangeDueDate(dueDate);

                    SetTextOnStatusBar("A data da parcela foi alterada de acordo com o novo vencimento".i18n(), Obberel.UI.BoMessageTime.Long,
                        BoStatusBarMessageType.smt_Warning);
                }

            }
        }


        /// <summary>
        /// Public and static because it needs nothing but the view passed in.
        /// </summary>
        public static bool IsEditValueDueDate(GridView view)
        {
            return view.FocusedColumn.FieldName == Installment.FieldsName.DueDate;
        }

        /// <summary>
        /// The IsEditing helpers below compare the focused column of gridViewLines by field name.
        /// Each handler uses them to tell which cell triggered it.
        /// </summary>
        private bool IsEditingDocTotal()
        {
            return gridViewLines.FocusedColumn.FieldName.Equals(Installment.FieldsName.DocTotal);
        }
        
        private bool IsEditingDiscPercent()
        {
            return gridViewLines.FocusedColumn.FieldName.Equals(Installment.FieldsName.DiscPercent);
        }
        
        private bool IsEditingDiscount()
        {
            return gridViewLines.FocusedColumn.FieldName.Equals(Installment.FieldsName.Discount);
        }
        
        private bool IsEditingReferenceDateInitial()
        {
            return gridViewLines.FocusedColumn.FieldName.Equals(Installment.FieldsName.ReferenceDateInitial);
        }

        private bool IsEditingReferenceDateFinal()
        {
            return gridViewLines.FocusedColumn.FieldName.Equals(Installment.FieldsName.ReferenceDateFinal);
        }

        /// <summary>
        /// Compares the current mode, which may already differ from the mode the form was opened
        /// with.
        /// </summary>
        private bool IsAddMode()
        {
            return this._mode == BoFormMode.fm_ADD_MODE;
        }

        //INFO: Preenche os campos da tela.
        private void FillControls()
        {
            editTextItemCode.EditValue = contractLine.ItemCode;
            editTextItemName.EditValue = contractLine.ItemName;
            editDateTimeFirstDueDate.EditValue = contractLine.DueDateBase;
            editTextInstamentQuantity.EditValue = contractLine.InstallmentsTotal;
            editTextItemCode.EditValue = contractLine.ItemCode;
            editTextItemName.EditValue = contractLine.ItemName;
            txtParticipationPercent.EditValue = contractLine.ParticipationPercent;
            // Setting this checkbox fires chkByParticipation_CheckedChanged from the designer
            // wiring whenever the value changes, so MinimumValue may become visible here.
            // SetEditable then recomputes the percent box.
            chkByParticipation.Checked = contractLine.ByParticipation;
            // The prorated handler is attached only after this, so restoring the value does not
            // fire it.
            chkProrated.Checked = contractLine.Prorated;

            // A line with no installments gets them generated, but only when the contract allows
            // pending edits.
            if (contractLine.ListOfInstallmentsIsEmpty() && _contract.CanEditContractPendingWithStatus(_setting) )
                contractLine.RefreshInstallments();

            editTextDocTotal.EditValue = contractLine.LineTotalBalance;
            // Rows in the deleted state are filtered out, so the grid can show fewer rows than
            // InitListInstallment.
            dataGridLine.DataSource = contractLine.GetInstallments().FindAll(c => c.StateRecord != eState.sr_DELETED);
        }
        #region "INFO: Botões do formulario"
        //INFO: Botão Cancelar.
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            try
            {
                contractLine.SetInstallments( InitListInstallment);
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        //INFO: Botão OK
        private void cmdOK_Click(object sender, EventArgs e)
        {
            try
            {       
                if (saveInstallmentsByMeasuredInstallment)
                {
                    var installments = InitListInstallment;
                    if(installments == null || !installments.Any()) return;

                    // Checks the sum of all snapshot rows against the line total before the user
                    // is asked to confirm.
                    contractLine.VerifyTotalInstallments(installments.Sum(c => c.DocTotal));
                    if(UserConfirm("Deseja salvar as parcelas alteradas? Esse é um processo irreversível.".i18n()))
                    {
                    
                        GetInstallmentsToUpdate(installments);
                    }
                }
                else if (saveInstallments)
                {
                    var installments = InitListInstallment;
                    if(installments == null  || !installments.Any()) return;

                    // Only rows in the modified state are sent for update.
                    var listWIthReferenceDateModified = installments.Where(c => eState.sr_MODIFIED == c.StateRecord);
                    
                    GetInstallmentsToUpdate(listWIthReferenceDateModified);
                }

                if (saveInstallmentsWithDiscPercent)
                {
                    
                    // Saves just the open, modified rows whose discount was touched in
                    // gridViewLines_CellValueChanged.
                    var installmentsWithDiscPercentModified = InitListInstallment.Where(c => c.UpdateDiscPercent && c.IsOpen && eState.sr_MODIFIED.Equals(c.StateRecord));
                   
                    DBContractOne.SaveLines(installmentsWithDiscPercentModified.ToList());
                }

                if(!Verify.IsFormReadOnly(FormMode))
                {
                    // Sum of open, non-deleted rows, for example 3 open rows of 100 each give 300,
                    // checked by VerifyTotalInstallments after the prorated values are applied and
                    // cleared.
                    var installments = InitListInstallment.Where(c => c.IsOpen && !eState.sr_DELETED.Equals(c.StateRecord));
                    contractLine.SetInstFromProrated(Prorateds,ProratedBaseValue, _contract);
                    contractLine.CleanProratedValuesFromInstallments(_contract);
                    contractLine.VerifyTotalInstallments(installments.Sum(c => c.DocTotal));        
                }

                SaveInstallment();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);                
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Add mode hands the grid list back to the line and closes. Edit and update modes apply
        /// the changes and switch to OK mode, so the button now reads OK and a second click closes
        /// the dialog. OK and view modes just close.
        /// </summary>
        private void SaveInstallment()
        {
            switch (_mode)
            {
                case BoFormMode.fm_ADD_MODE:
                    DialogResult = DialogResult.OK;
                    contractLine.SetInstallments(gridViewLines.DataSource as List<Installment>);
                    Close();
                    break;
                case BoFormMode.fm_UPDATE_MODE:
                case BoFormMode.fm_EDIT_MODE:
                    SetInstallmentsToUpdate();

                    contractLine.SetModifyState();
                    UpdateFormMode(cmdOK, BoFormMode.fm_OK_MODE);
                    SetTextButtonTranslation(cmdOK, BoFormMode.fm_OK_MODE);
                    _mode = BoFormMode.fm_OK_MODE;
                    break;
                case BoFormMode.fm_OK_MODE:
                case BoFormMode.fm_VIEW_MODE:
                    DialogResult = DialogResult.OK;
                    Close();
                    break;
            }
        }

        /// <summary>
        /// Writes the grid list back to the line, working out added and removed rows when the count
        /// has changed.
        /// </summary>
        private void SetInstallmentsToUpdate()
        {
            var installments = gridViewLines.DataSource as List<Installment>;

            // Same count: the grid list replaces the line's list as it is. Different count: every
            // grid row not in the opening list becomes new and every original row no longer in the
            // grid is appended as deleted, so the whole set is replaced when saved. With a
            // different count and no pending-edit permission, nothing is set.
            if (installments.Count == InitListInstallment.Count)
                contractLine.SetInstallments(installments);


            else if (_canEditContractPending)
            {
                installments.Where(c => !InitListInstallment.Contains(c)).ToList().ForEach(c => c.StateRecord = eState.sr_ADDED);
                InitListInstallment.Where(c => !installments.Contains(c)).ToList().ForEach(c =>
                                            {
                                                c.StateRecord = eState.sr_DELETED;
                                                installments.Add(c);
                                            });
                
                contractLine.SetInstallments(installments);
            }
        }

        /// <summary>
        /// Regenerates the installments from the base due date and count typed in the header.
        /// </summary>
        private void RefreshInstallments()
        {
            var message = "Deseja atualizar as parcelas de acordo com o Vencimento Base?".i18n();
            // The user is asked only when installments with a real due date already exist.
            // Declining puts the stored date and count back in the controls.
            if (FirstInstallmentIsGreaterThanMinDate())
                if (!UserConfirm(message))
                {
                    editDateTimeFirstDueDate.EditValue = contractLine.DueDateBase;
                    editTextInstamentQuantity.EditValue = contractLine.InstallmentsTotal;
                    return;
                }

            // For lines billed by line value, a base due date after the line's birthday date is
            // refused and the stored date restored.
            if(contractLine.IsBillingByLineValue() && DueDateIsGreaterBirthDate())
            {
                editDateTimeFirstDueDate.EditValue = contractLine.DueDateBase;
                SetTextOnStatusBar("Data de vencimento é maior que data de aniversário da linha".i18n(), Obberel.UI.BoMessageTime.Short,BoStatusBarMessageType.smt_Error);
                return;
            }

            // Parsed from the control's text, so it follows the edit mask set in SetAllText.
            contractLine.DueDateBase = editDateTimeFirstDueDate.Text.To<DateTime>();
            contractLine.InstallmentsTotal = editTextInstamentQuantity.EditValue.To<int>();
            contractLine.RefreshInstallments();

            dataGridLine.DataSource = contractLine.GetInstallments();
            dataGridLine.RefreshDataSource();
        }

        /// <summary>
        /// Updates every modified row and sets it back to OK. Before each update the stored status
        /// is read from the repository, so a row invoiced since the dialog opened stops the loop
        /// with an error. Rows already updated in the same loop stay updated.
        /// </summary>
        private void GetInstallmentsToUpdate(IEnumerable<Installment> installments)
        {
            IEnumerable<Installment> instMod = installments.Where(c => eState.sr_MODIFIED == c.StateRecord);

            foreach(var installment in instMod)
            {
                //Bloqueia alterações em parcelas que não estejam abertas.
                if(!_installmentRepository.IsStatusEqual(installment.Id, InstallmentStatusEnum.Open))
                    throw new System.Exception("A parcela Nº {0} não está com status [Aberta]. Por favor, recarregue a tela de contrato e tente novamente.".i18n(installment.Id));

                installment.Update();
                installment.StateRecord = eState.sr_OK;
            }
        }
        #endregion


        /// <summary>
        /// A line without a birthday date never blocks the base due date.
        /// </summary>
        private bool DueDateIsGreaterBirthDate()
        {
            var dueDate = editDateTimeFirstDueDate.DateTime;

            if(contractLine.BirthdayDate == null)
                return false;

            return dueDate > contractLine.BirthdayDate;
        }

        private bool UserConfirm(string message)
        {
            return MessageBox(message, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// The count is compared with a decimal zero; an empty list returns false, so
        /// RefreshInstallments regenerates without asking. A first row still at DateTime.MinValue
        /// also counts as having no due date.
        /// </summary>
        private bool FirstInstallmentIsGreaterThanMinDate()
        {
            if(contractLine.GetInstallments().Count == 0.0m) return false;

            var firstInstallment = contractLine.GetInstallments().FirstOrDefault();

            if(firstInstallment == null) return false;
            return firstInstallment.DueDate > DateTime.MinValue;
        }
        #endregion




        #region "INFO: Eventos"

        /// <summary>
        /// Reacts to each committed cell. It marks the row modified and raises the save flag that
        /// cmdOK_Click checks, and it keeps discount and discount percent in step. Closed rows and
        /// contracts without detail editing are ignored.
        /// </summary>
        private void gridViewLines_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            try
            {
                var installment = gridViewLines.GetSelected<Installment>();

                //INFO: Regras par não deixar alterar quando parcela está fechada
                if(installment == null || installment.IsClosed()) return;
      
                if(!_contract.IsEditDetailsContract()) 
                    return;

                if(IsEditingDocTotal())
                {
                    saveInstallmentsByMeasuredInstallment = _canEditDocTotalByMeasuredInstallment;
                    // MinimumValue follows DocTotal, so a row edited to 150 also gets a minimum of
                    // 150.
                    installment.MinimumValue = installment.DocTotal;

                    installment.SetModifyState();
                }

                if(IsEditingDiscPercent())
                {
                    installment.SetModifyState();
                    saveInstallmentsWithDiscPercent = true;
                    
                    installment.UpdateDiscPercent = true;
                    // Example: DocTotal 200 and DiscPercent 5 give Discount 200 * 5 / 100 = 10.
                    installment.Discount = (installment.DocTotal * installment.DiscPercent) / 100;
                }
                
                if(IsEditingDiscount())
                {
                    installment.SetModifyState();
                    saveInstallmentsWithDiscPercent = true;
                    installment.UpdateDiscPercent = true;
                    // Example: Discount 10 on DocTotal 200 gives (100 / 200) * 10 = 5 percent. A
                    // DocTotal of 0 makes the decimal division throw, and the catch shows the
                    // error.
                    installment.DiscPercent = (100 / installment.DocTotal) * installment.Discount;
                }
                
                if(IsEditingReferenceDateInitial() || IsEditingReferenceDateFinal())
                {
                    installment.SetModifyState();
                    saveInstallments = true;
                }

                // Redraws the grid so the derived discount value shows at once.
                dataGridLine.RefreshDataSource();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }

        }

        /// <summary>
        /// Designer-wired. It locks every column of a closed row except DocEntry, which stays open
        /// so its link button can still be used (FormatDocEntry keeps that cell read-only).
        /// </summary>
        private void gridViewLines_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                var view = sender as GridView;
                

                var installment = gridViewLines.GetSelected<Installment>();

                if (installment == null)
                    return;

                //INFO: Regras par não deixar alterar quando parcela está fechada
                if(installment.IsClosed() && view.FocusedColumn.FieldName != Installment.FieldsName.DocEntry)
                    e.Cancel = true;
                

            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        //Evento DateEdit Lost Focus, para atualizar as datas das parcelas de acordo com o vencimento.
        private void editDateTimeFirstDueDate_EditValueLostFocus(object sender, EventArgs e)
        {
            try
            {
                if (this.Visible && IsvalidDueDate())
                    RefreshInstallments();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// True only for a valid date that differs from the line's stored base date, so leaving the
        /// box without changing it does nothing.
        /// </summary>
        private bool IsvalidDueDate()
        {
            return Verify.IsValidDate(editDateTimeFirstDueDate.DateTime) && 
                contractLine.DueDateBase != editDateTimeFirstDueDate.DateTime;
        }

        /// <summary>
        /// Regenerates only when the user actually changed the count.
        /// </summary>
        private void editTextInstamentQuantity_Leave(object sender, EventArgs e)
        {
            try
            {
                if (this.Visible && editTextInstamentQuantity.IsModified)
                    RefreshInstallments();
            }
            catch (System.Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        #endregion

        /// <summary>
        /// Order matters: the first block locks DocTotal and the generation controls, then
        /// measured-installment editing can re-enable DocTotal.
        /// </summary>
        private void SetEditable()
        {
           // Locked when the contract allows no pending edits or the line is billed neither by
           // contract nor by line value.
           if(!_canEditContractPending || (!contractLine.IsBillingByContract() 
                                           && !contractLine.IsBillingByLineValue()))
            {
                gridViewLines.Columns[Installment.FieldsName.DocTotal].OptionsColumn.AllowEdit = false;

                buttonApply.Enabled = false;
                editDateTimeFirstDueDate.Enabled = false;
                editTextInstamentQuantity.Enabled = false;
                comboBoxDay.Enabled = comboBoxMonth.Enabled = chkByParticipation.Enabled = false;
            }
            
            if(_canEditDocTotalByMeasuredInstallment)
                gridViewLines.Columns[Installment.FieldsName.DocTotal].OptionsColumn.AllowEdit = true;


            // Participation percent is editable only with participation checked, on lines not
            // billed by installment, and outside PendingCorrection and PendingApproval.
            txtParticipationPercent.Enabled = chkByParticipation.Checked && 
                                    contractLine.BillingTypeEnum != BillingTypeEnum.Installment &&
                                               _contractStatus != ContractStatusEnum.PendingCorrection && 
                                               _contractStatus != ContractStatusEnum.PendingApproval;

            // Base-day combos stay usable on active contracts even without the pending-edit
            // permission.
            cbBaseDayOfDueDate.Enabled = cbBaseDayOfBilling.Enabled = _canEditContractPending || _contract.IsActived();

            chkProrated.Enabled = _canEditContractPending && (contractLine.IsBillingByContract() || contractLine.IsBillingByLineValue());
            
            btnSetProrateds.Visible = chkProrated.Checked;
        }

        /// <summary>
        /// The chained assignment copies the checkbox value to the MinimumValue column visibility,
        /// the line's ByParticipation flag and the percent box. When fired by the user, it enables
        /// the box without the billing-type and status rules applied in SetEditable.
        /// </summary>
        private void chkByParticipation_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                txtParticipationPercent.Enabled = contractLine.ByParticipation =
                gridViewLines.Columns[Installment.FieldsName.MinimumValue].Visible = chkByParticipation.Checked;
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Opens a modeless draft form for the selected installment; with no selection it reports
        /// an error instead.
        /// </summary>
        private void btnDraft_Click(object sender, EventArgs e)
        {
            try
            {
                var inst = GetSelectedInstallment();
                if(inst == null) throw new System.Exception("Selecione uma parcela".i18n());
                                        
                new DraftsSelectionForm(DraftDocumentTypeEnum.Installment, inst).Show();
            }
            catch (System.Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// The wizard is modeless. When it closes with OK, the installments are reloaded from the
        /// database by contract line id and replace the line's list, the snapshot and the grid
        /// source. A later Cancel therefore restores the imported rows, not the ones present when
        /// this dialog opened.
        /// </summary>
        private void btnImportXLS_Click(object sender, EventArgs e)
        {
            try
            {
                var wizard = new InstallmentImportWizard(_contract.Id, contractLine.Id);
                wizard.Show();

                wizard.FormClosed += (o, a) =>
                {
                    if (wizard.DialogResult == DialogResult.OK)
                    {
                        var updatedInstallments = DBContractOne.GetAll<Installment>(
                            new KeyValuePair<string, object>(Installment.FieldsName.ContractLineId, contractLine.Id)
                        );
                        
                        contractLine.InstallmentList = updatedInstallments;
                        InitListInstallment = updatedInstallments;
                        
                        dataGridLine.DataSource = updatedInstallments;
                        dataGridLine.RefreshDataSource();
                        
                        SetTextOnStatusBar(
                            "Importação concluída com sucesso!".i18n(),
                            BoMessageTime.Short,
                            BoStatusBarMessageType.smt_Success);
                    }
                };
            }
            catch (System.Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }
        
        /// <summary>
        /// Returns null when no row is focused; callers check for that.
        /// </summary>
        private DI.Contracts.Billings.Domain.Installment GetSelectedInstallment()
        {
            return this.gridViewLines.GetSelected<Installment>();
        }

        /// <summary>
        /// Falls back to "R$" when the contract has no currency.
        /// </summary>
        private void SetLabelCurrency()
        {
            txtCurrency.Text = _contract.Currency.IsNullOrEmpty() ? "R$" : _contract.Currency;
        }

        /// <summary>
        /// Consumer contracts link DocEntry to invoices; all others link to purchase invoices.
        /// </summary>
        private void SetLinkedButton()
        {
            var ctrLinked = _contract.IsConstumerContract()
                                ? BoLinkedObject.lf_Invoice
                                : BoLinkedObject.lf_PurchaseInvoice;

            gridViewLines.Columns[Installment.FieldsName.DocEntry].SetLinkedButton(ctrLinked);
        }
        
        /// <summary>
        /// AllowEdit with ReadOnly lets the cell's editor and link button open while the value
        /// itself cannot change.
        /// </summary>
        private void FormatDocEntry()
        {
            gridViewLines.Columns[Installment.FieldsName.DocEntry].OptionsColumn.AllowEdit = true;
            gridViewLines.Columns[Installment.FieldsName.DocEntry].OptionsColumn.ReadOnly = true;
        }

         private void btnChangeDatesDay_Click(object sender, EventArgs e)
        {
            try
            {
                ChangeInstallmentDatesDay();
            }catch(Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// After confirmation, applies the stored base days to the installments, marks the line
        /// modified and may switch the form to edit mode so OK saves instead of closing.
        /// </summary>
        private void ChangeInstallmentDatesDay()
        {
            if(!UserConfirm("Deseja alterar o dia de vencimento/faturamento das parcelas em aberto?".i18n())) return;
            
            contractLine.SetBaseDayInInstallments();
           
            contractLine.SetModifyState();
            SetFormModeUpdateIfNecessary();
            dataGridLine.RefreshDataSource();
        }

        /// <summary>
        /// Combo index equals the day number because index 0 is the blank entry, so index 0 stores
        /// no base day.
        /// </summary>
        private void SetDueDateBaseDay()
        {
            contractLine.DueDateBaseDay = this.cbBaseDayOfDueDate.SelectedIndex;
            contractLine.SetModifyState();
            SetFormModeUpdateIfNecessary();
        }
        
        private void SetDateBillingBaseDay()
        {
            contractLine.DateBillingBaseDay = this.cbBaseDayOfBilling.SelectedIndex;

            contractLine.SetModifyState();
            SetFormModeUpdateIfNecessary();
        }
        
        /// <summary>
        /// Switches from OK to EDIT only if the line's state is now modified, so the button again
        /// reads Atualizar and OK saves before closing.
        /// </summary>
        private void SetFormModeUpdateIfNecessary()
        {
            if(BoFormMode.fm_OK_MODE.Equals(_mode)  && eState.sr_MODIFIED.Equals(contractLine.StateRecord))
            {
                _mode = BoFormMode.fm_EDIT_MODE;
                UpdateFormMode(cmdOK, _mode);
                SetTextButtonTranslation(cmdOK, _mode);
            }
        }

        /// <summary>
        /// Checks the line's prorated setup, then opens the prorated form modeless over the grid's
        /// current rows. It opens read-only (view mode) without the pending-edit permission.
        /// Results arrive in Form_FormClosed.
        /// </summary>
        private void btnSetProrateds_Click(object sender, EventArgs e)
        {
            try
            {
                contractLine.ValidProrated();
                var value = contractLine.GetProratedBaseValue(ProratedBaseValue);
                
                var mode = _canEditContractPending ? BoFormMode.fm_EDIT_MODE : BoFormMode.fm_VIEW_MODE; 

                var installments = gridViewLines.DataSource as List<Installment>;
                if(installments == null) throw new System.Exception("Não há parcela para definição de pro rata".i18n());

                var form = new InstallmentProratedForm(mode, value, installments);
                
                form.Show();

                form.FormClosed += Form_FormClosed;
            }
            catch(System.Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Only an OK result is taken, and only while this dialog still exists. It stores the
        /// chosen base value and prorated list, pushes each prorated value onto its installment and
        /// redraws the grid.
        /// </summary>
        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
           try
           {
                var form = sender as InstallmentProratedForm;
                if (!IsDisposed && form != null && DialogResult.OK.Equals(form.DialogResult))
                {
                    ProratedBaseValue = form.ProratedBaseValue;
                    Prorateds = form.Prorateds;

                    foreach (var p in form.Prorateds)
                        p.Installment.SetProratedValues(p);

                    dataGridLine.RefreshDataSource();
                }
           }
           catch(System.Exception ex)
           {
                ShowMessageError(ex, false);
           }
        }
        
        /// <summary>
        /// Replaces any existing context menu on the grid with one holding a single log entry.
        /// </summary>
        private void AddMenuItemViewInstallmentLog()
        {
            dataGridLine.ContextMenuStrip = new ContextMenuStrip();
            dataGridLine.ContextMenuStrip.Items.Add("Visualizar Log".i18n(),Properties.Resources.logicon, mnuViewInstallmentLog);
        }

        /// <summary>
        /// Rows in the added state have no stored history, so no log form opens for them.
        /// </summary>
        private void ShowChangeLogForm()
        {
            var inst = GetSelectedInstallment();
            if(inst == null) throw new System.Exception("Selecione uma parcela".i18n());

            if(eState.sr_ADDED.Equals(inst.StateRecord)) return;
            
            var tableAdapter = new TableAdapterLog(inst);
            var changeLogForm = new ChangeLogForm(tableAdapter);
            changeLogForm.Show();
        }

        /// <summary>
        /// Loads the line's installments fresh from the database, runs the service's DocTotal
        /// rules, then refuses when exactly one installment is open. Example: 3 installments with 2
        /// invoiced leave 1 open, so the edit is rejected.
        /// </summary>
        private void FastValidationToSetDocTotalOfInstallments()
        {
            var installments = 
                DBContractOne.GetAll<Installment>(new KeyValuePair<string, object>(Installment.FieldsName.ContractLineId, contractLine.Id));
            
            _installmentService.ValidationsToUpdateInstallmentsDocTotal(_contract, contractLine);

            if(installments.Count(c => c.IsOpen) == 1)
                throw new System.Exception("Não é possível alterar valor de parcela de item que contém apenas uma parcela em aberto".i18n());
        }
        
        #region internationalization
        /// <summary>
        /// Runs right after InitializeComponent, before any data is loaded, so every caption is
        /// translated first.
        /// </summary>
        public void SetAllText()
        {
            LanguageExtensionUI.SetText(this);
            LanguageExtensionUI.SetText(btnSetProrateds);
            LanguageExtensionUI.SetText(btnDraft);
            LanguageExtensionUI.SetText(btnImportXLS);
            LanguageExtensionUI.SetText(btnExportXLS);
            LanguageExtensionUI.SetText(lblDocTotal);
            LanguageExtensionUI.SetGroupPanelText(gridViewLines);
            LanguageExtensionUI.SetText(pageInstallments);
            LanguageExtensionUI.SetText(staticText4);
            LanguageExtensionUI.SetToolTip(cbBaseDayOfDueDate);
            LanguageExtensionUI.SetText(btnChangeDatesDay);
            LanguageExtensionUI.SetToolTip(btnChangeDatesDay);
            LanguageExtensionUI.SetText(staticText5);
            LanguageExtensionUI.SetToolTip(cbBaseDayOfBilling);
            LanguageExtensionUI.SetText(tabPageAdmDates);
            LanguageExtensionUI.SetText(staticText11);
            LanguageExtensionUI.SetText(staticTextDueDate);
            LanguageExtensionUI.SetText(staticText1);
            LanguageExtensionUI.SetText(staticText2);
            LanguageExtensionUI.SetText(buttonApply);
            LanguageExtensionUI.SetText(groupBox1);
            LanguageExtensionUI.SetText(lblCardName);
            LanguageExtensionUI.SetText(staticText3);
            LanguageExtensionUI.SetText(chkByParticipation);
            LanguageExtensionUI.SetText(lblCardCode);
            LanguageExtensionUI.SetText(chkProrated);
            LanguageExtensionUI.SetText(tabPageAdmInstallments);
            LanguageExtensionUI.SetText(cmdOK);
            LanguageExtensionUI.SetText(cmdCancel);
            
            
            // Each item of the base due date tooltip is translated on its own.
            foreach(DevExpress.Utils.ToolTipItem item in editDateTimeFirstDueDate.SuperTip.Items)
            {
                LanguageExtensionUI.SetText(item);
            }
            
            
            
            var culture = System.Globalization.CultureInfo.CurrentCulture.Name;

            // Replaces the designer's fixed date mask with one for the current culture, which
            // RefreshInstallments relies on when parsing the text.
            editDateTimeFirstDueDate.Properties.Mask.EditMask = LocalizedDateFormat.ObterFormatoDeDataPara(culture);
        }
        #endregion
        
        
        /// <summary>
        /// Import is allowed when the base rules pass and the line has no installments yet or at
        /// least one open installment.
        /// </summary>
        private bool CanEnableImportButton()
        {
            // 1. Validar status do contrato
            if (!HasBasePermissionsForImportExport())
                return false;
            
            // 2. Validar se já existem parcelas
            var installments = contractLine.GetInstallments();
            
            // A line whose installments are all closed or invoiced cannot be imported over.
            return !installments.Any() || installments.Any(i=> i.InstallmentStatusEnum == InstallmentStatusEnum.Open);
        }
        
        /// <summary>
        /// Export needs only the base rules and at least one installment of any status.
        /// </summary>
        private bool CanEnableExportButton()
        {
            // 1. Validar status do contrato
            if (!HasBasePermissionsForImportExport())
                return false;

            // 2. Validar se existem parcelas para exportar
            var installments = contractLine.GetInstallments();
            return installments != null && installments.Any();

        }
        
        /// <summary>
        /// Both buttons require a consumer contract, a line billed by installment, and one of five
        /// contract statuses: Active, PendingApproval, PendingCorrection, Approved or Disapproved.
        /// </summary>
        private bool HasBasePermissionsForImportExport()
        {
            // 1. Validar status do contrato
            if (!_contract.IsConstumerContract())
                return false;
            
            if (contractLine.BillingTypeEnum != BillingTypeEnum.Installment)
                return false;
            
            if (_contractStatus != ContractStatusEnum.Active &&
                _contractStatus != ContractStatusEnum.PendingApproval &&
                _contractStatus != ContractStatusEnum.PendingCorrection &&
                _contractStatus != ContractStatusEnum.Approved &&
                _contractStatus != ContractStatusEnum.Disapproved)
                return false;

            return true;
        }
        
        /// <summary>
        /// A contract not yet saved hides the button unless its status is Active.
        /// </summary>
        private void SetImportButtonState()
        {
            // A contract not yet saved hides the button unless its status is Active.
            if(_contract.StateRecord is eState.sr_ADDED && !_contractStatus.Equals(ContractStatusEnum.Active))
            {
                btnImportXLS.Visible = false;
            }else
                btnImportXLS.Visible = CanEnableImportButton();
        }
        
        /// <summary>
        /// Same rule as SetImportButtonState, applied to the export button.
        /// </summary>
        private void SetExportButtonState()
        {
            if(_contract.StateRecord is eState.sr_ADDED && !_contractStatus.Equals(ContractStatusEnum.Active))
            {
                btnExportXLS.Visible = false;
            }else
                btnExportXLS.Visible = CanEnableExportButton();
        }
        
        /// <summary>
        /// The ampersand marks the access-key letter. Update and edit share the Atualizar caption,
        /// and OK and view share OK.
        /// </summary>
        private void SetTextButtonTranslation(Obberel.UI.Button pButton, BoFormMode pBoFormMode)
        {
            switch (pBoFormMode)
            {
                case BoFormMode.fm_OK_MODE:
                    pButton.Text = "&OK".i18n();
                    break;
                case BoFormMode.fm_ADD_MODE:
                    pButton.Text = "&Inserir".i18n();
                    break;
                case BoFormMode.fm_UPDATE_MODE:
                    pButton.Text = "&Atualizar".i18n();
                    break;
                case BoFormMode.fm_EDIT_MODE:
                    pButton.Text = "&Atualizar".i18n();
                    break;
                case BoFormMode.fm_VIEW_MODE:
                    pButton.Text = "&OK".i18n();
                    break;
            }
        }


        /// <summary>
        /// Designer-created controls; all are built and laid out in InitializeComponent.
        /// </summary>
        private Obberel.UI.Button cmdCancel;
        private Obberel.UI.Button cmdOK;
        private Obberel.UI.SpliContainer splitClient;
        private Obberel.UI.LinkedButton lnkCardCode;
        private Obberel.UI.EditTextButton editTextItemName;
        private Obberel.UI.StaticText lblCardName;
        private Obberel.UI.EditText editTextItemCode;
        private Obberel.UI.StaticText lblCardCode;
        private Obberel.UI.SpliContainer splitContent;
        private Obberel.UI.TabControl tblContract;
        private DevExpress.XtraTab.XtraTabPage pageInstallments;
        private Obberel.UI.DataGrid dataGridLine;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewLines;
        private Obberel.UI.EditText editTextDocTotal;
        private Obberel.UI.StaticText lblDocTotal;
        private Obberel.UI.StaticText txtCurrency;
        private DevExpress.XtraTab.XtraTabPage pageAdditive;
        private Obberel.UI.EditText editTextInstamentQuantity;
        private Obberel.UI.StaticText staticText11;
        private Obberel.UI.EditDateTime editDateTimeFirstDueDate;
        private Obberel.UI.StaticText staticTextDueDate;
        private Obberel.UI.GroupBox groupBox1;
        private Obberel.UI.Button buttonApply;
        private Obberel.UI.ComboBox comboBoxMonth;
        private Obberel.UI.StaticText staticText2;
        private Obberel.UI.ComboBox comboBoxDay;
        private Obberel.UI.StaticText staticText1;
        private Obberel.UI.StaticText staticText3;
        private Obberel.UI.CheckBox chkByParticipation;
        private Obberel.UI.EditText txtParticipationPercent;
        private Obberel.UI.Button btnDraft;
        private Obberel.UI.TabControl tabControlInstallments;
        private DevExpress.XtraTab.XtraTabPage tabPageAdmInstallments;
        private DevExpress.XtraTab.XtraTabPage tabPageAdmDates;
        private Obberel.UI.ComboBox cbBaseDayOfBilling;
        private Obberel.UI.StaticText staticText5;
        private Obberel.UI.Button btnChangeDatesDay;
        private Obberel.UI.ComboBox cbBaseDayOfDueDate;
        private Obberel.UI.StaticText staticText4;
        private Obberel.UI.CheckBox chkProrated;
        private Obberel.UI.Button btnSetProrateds;
        private Obberel.UI.Button btnImportXLS;
        private Obberel.UI.Button btnExportXLS;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelRight;
        private DevExpress.Utils.ToolTipItem toolTipItem2;
        private DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2;

        /// <summary>Clean up any resources being used.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region "INFO: Código gerado pelo formDesigner"
        /// <summary>
        /// Builds and lays out the two-tab header, the installment grid, the total footer and the
        /// right-to-left button strip. Button clicks, the quantity box's Leave event, the
        /// participation checkbox and the grid's ShowingEditor are wired here; the export button's
        /// click is wired in the constructor instead.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InstallmentForm));
            cmdCancel = new Obberel.UI.Button();
            cmdOK = new Obberel.UI.Button();
            splitClient = new Obberel.UI.SpliContainer();
            tabControlInstallments = new Obberel.UI.TabControl();
            tabPageAdmInstallments = new DevExpress.XtraTab.XtraTabPage();
            chkProrated = new Obberel.UI.CheckBox();
            editTextItemName = new Obberel.UI.EditTextButton();
            txtParticipationPercent = new Obberel.UI.EditText();
            lblCardCode = new Obberel.UI.StaticText();
            editTextItemCode = new Obberel.UI.EditText();
            chkByParticipation = new Obberel.UI.CheckBox();
            staticText3 = new Obberel.UI.StaticText();
            lblCardName = new Obberel.UI.StaticText();
            groupBox1 = new Obberel.UI.GroupBox();
            buttonApply = new Obberel.UI.Button();
            comboBoxMonth = new Obberel.UI.ComboBox();
            staticText2 = new Obberel.UI.StaticText();
            comboBoxDay = new Obberel.UI.ComboBox();
            staticText1 = new Obberel.UI.StaticText();
            staticTextDueDate = new Obberel.UI.StaticText();
            editDateTimeFirstDueDate = new Obberel.UI.EditDateTime();
            staticText11 = new Obberel.UI.StaticText();
            editTextInstamentQuantity = new Obberel.UI.EditText();
            lnkCardCode = new Obberel.UI.LinkedButton();
            tabPageAdmDates = new DevExpress.XtraTab.XtraTabPage();
            cbBaseDayOfBilling = new Obberel.UI.ComboBox();
            staticText5 = new Obberel.UI.StaticText();
            btnChangeDatesDay = new Obberel.UI.Button();
            cbBaseDayOfDueDate = new Obberel.UI.ComboBox();
            staticText4 = new Obberel.UI.StaticText();
            splitContent = new Obberel.UI.SpliContainer();
            tblContract = new Obberel.UI.TabControl();
            pageInstallments = new DevExpress.XtraTab.XtraTabPage();
            dataGridLine = new Obberel.UI.DataGrid();
            gridViewLines = new DevExpress.XtraGrid.Views.Grid.GridView();
            txtCurrency = new Obberel.UI.StaticText();
            editTextDocTotal = new Obberel.UI.EditText();
            lblDocTotal = new Obberel.UI.StaticText();
            pageAdditive = new DevExpress.XtraTab.XtraTabPage();
            btnDraft = new Obberel.UI.Button();
            btnSetProrateds = new Obberel.UI.Button();
            btnImportXLS = new Obberel.UI.Button();
            btnExportXLS = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(splitClient)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(splitClient.Panel1)).BeginInit();
            splitClient.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(splitClient.Panel2)).BeginInit();
            splitClient.Panel2.SuspendLayout();
            splitClient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(tabControlInstallments)).BeginInit();
            tabControlInstallments.SuspendLayout();
            tabPageAdmInstallments.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(editTextItemName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtParticipationPercent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(editTextItemCode.Properties)).BeginInit();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(comboBoxMonth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(comboBoxDay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(editDateTimeFirstDueDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(editDateTimeFirstDueDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(editTextInstamentQuantity.Properties)).BeginInit();
            tabPageAdmDates.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(cbBaseDayOfBilling.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cbBaseDayOfDueDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(splitContent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(splitContent.Panel1)).BeginInit();
            splitContent.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(splitContent.Panel2)).BeginInit();
            splitContent.Panel2.SuspendLayout();
            splitContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(tblContract)).BeginInit();
            tblContract.SuspendLayout();
            pageInstallments.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dataGridLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridViewLines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(editTextDocTotal.Properties)).BeginInit();
            SuspendLayout();
            // 
            // cmdCancel
            // 
            cmdCancel.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cmdCancel.Location = new System.Drawing.Point(86, 470);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new System.Drawing.Size(75, 23);
            cmdCancel.TabIndex = 16;
            cmdCancel.Text = "Cancelar";
            cmdCancel.Click += cmdCancel_Click;
            // 
            // cmdOK
            // 
            cmdOK.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            cmdOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cmdOK.Location = new System.Drawing.Point(6, 470);
            cmdOK.Name = "cmdOK";
            cmdOK.Size = new System.Drawing.Size(75, 23);
            cmdOK.TabIndex = 12;
            cmdOK.Text = "OK";
            cmdOK.Click += cmdOK_Click;
            // 
            // splitClient
            // 
            splitClient.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            splitClient.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            splitClient.Horizontal = false;
            splitClient.Location = new System.Drawing.Point(0, 0);
            splitClient.Name = "splitClient";
            // 
            // splitClient.Panel1
            // 
            splitClient.Panel1.Controls.Add(tabControlInstallments);
            splitClient.Panel1.Text = "Panel1";
            // 
            // splitClient.Panel2
            // 
            splitClient.Panel2.Controls.Add(splitContent);
            splitClient.Panel2.Padding = new System.Windows.Forms.Padding(5);
            splitClient.Panel2.Text = "Panel2";
            splitClient.Size = new System.Drawing.Size(620, 463);
            splitClient.SplitterPosition = 135;
            splitClient.TabIndex = 0;
            splitClient.Text = "spliContainer1";
            // 
            // tabControlInstallments
            // 
            tabControlInstallments.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            tabControlInstallments.Location = new System.Drawing.Point(5, 4);
            tabControlInstallments.Name = "tabControlInstallments";
            tabControlInstallments.SelectedTabPage = tabPageAdmInstallments;
            tabControlInstallments.Size = new System.Drawing.Size(612, 125);
            tabControlInstallments.TabIndex = 43;
            tabControlInstallments.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { tabPageAdmInstallments, tabPageAdmDates });
            // 
            // tabPageAdmInstallments
            // 
            tabPageAdmInstallments.Controls.Add(chkProrated);
            tabPageAdmInstallments.Controls.Add(editTextItemName);
            tabPageAdmInstallments.Controls.Add(txtParticipationPercent);
            tabPageAdmInstallments.Controls.Add(lblCardCode);
            tabPageAdmInstallments.Controls.Add(chkByParticipation);
            tabPageAdmInstallments.Controls.Add(editTextItemCode);
            tabPageAdmInstallments.Controls.Add(staticText3);
            tabPageAdmInstallments.Controls.Add(lblCardName);
            tabPageAdmInstallments.Controls.Add(groupBox1);
            tabPageAdmInstallments.Controls.Add(staticTextDueDate);
            tabPageAdmInstallments.Controls.Add(editDateTimeFirstDueDate);
            tabPageAdmInstallments.Controls.Add(staticText11);
            tabPageAdmInstallments.Controls.Add(editTextInstamentQuantity);
            tabPageAdmInstallments.Controls.Add(lnkCardCode);
            tabPageAdmInstallments.Name = "tabPageAdmInstallments";
            tabPageAdmInstallments.Size = new System.Drawing.Size(610, 100);
            tabPageAdmInstallments.Text = "Administração de parcelas";
            // 
            // chkProrated
            // 
            chkProrated.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            chkProrated.AutoSize = true;
            chkProrated.DataSourceInformation = null;
            chkProrated.Font = new System.Drawing.Font("Tahoma", 8.25F);
            chkProrated.Location = new System.Drawing.Point(529, 73);
            chkProrated.Name = "chkProrated";
            chkProrated.Size = new System.Drawing.Size(68, 17);
            chkProrated.TabIndex = 43;
            chkProrated.Text = "Pro Rata";
            chkProrated.UseVisualStyleBackColor = true;
            // 
            // editTextItemName
            // 
            editTextItemName.DataSourceInformation = null;
            editTextItemName.Enabled = false;
            editTextItemName.Location = new System.Drawing.Point(272, 6);
            editTextItemName.Name = "editTextItemName";
            editTextItemName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            editTextItemName.Properties.Appearance.Options.UseFont = true;
            editTextItemName.Properties.Appearance.Options.UseTextOptions = true;
            editTextItemName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            editTextItemName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            editTextItemName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            editTextItemName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            editTextItemName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            editTextItemName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            editTextItemName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            editTextItemName.Properties.AppearanceFocused.Options.UseBackColor = true;
            editTextItemName.Properties.AppearanceFocused.Options.UseForeColor = true;
            editTextItemName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            editTextItemName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            editTextItemName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            editTextItemName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            editTextItemName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            editTextItemName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            editTextItemName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            editTextItemName.Properties.AutoHeight = false;
            editTextItemName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            editTextItemName.Properties.DisplayFormat.FormatString = "f0";
            editTextItemName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            editTextItemName.Properties.EditFormat.FormatString = "f0";
            editTextItemName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            editTextItemName.Size = new System.Drawing.Size(320, 17);
            editTextItemName.TabIndex = 4;
            // 
            // txtParticipationPercent
            // 
            txtParticipationPercent.DataSourceInformation = null;
            txtParticipationPercent.DataType = Obberel.UI.BoDataType.Integer;
            txtParticipationPercent.DecimalPlaces = 0;
            txtParticipationPercent.Enabled = false;
            txtParticipationPercent.Location = new System.Drawing.Point(223, 72);
            txtParticipationPercent.Name = "txtParticipationPercent";
            txtParticipationPercent.Properties.AllowMouseWheel = false;
            txtParticipationPercent.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtParticipationPercent.Properties.Appearance.Options.UseFont = true;
            txtParticipationPercent.Properties.Appearance.Options.UseTextOptions = true;
            txtParticipationPercent.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtParticipationPercent.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtParticipationPercent.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtParticipationPercent.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtParticipationPercent.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtParticipationPercent.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtParticipationPercent.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtParticipationPercent.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtParticipationPercent.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtParticipationPercent.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtParticipationPercent.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtParticipationPercent.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtParticipationPercent.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtParticipationPercent.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtParticipationPercent.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtParticipationPercent.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtParticipationPercent.Properties.AutoHeight = false;
            txtParticipationPercent.Properties.DisplayFormat.FormatString = "f2";
            txtParticipationPercent.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtParticipationPercent.Properties.EditFormat.FormatString = "f2";
            txtParticipationPercent.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtParticipationPercent.Properties.Mask.EditMask = "n2";
            txtParticipationPercent.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtParticipationPercent.Size = new System.Drawing.Size(100, 17);
            txtParticipationPercent.TabIndex = 42;
            // 
            // lblCardCode
            // 
            lblCardCode.Font = new System.Drawing.Font("Tahoma", 8.25F);
            lblCardCode.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            lblCardCode.LinkedTo = editTextItemCode;
            lblCardCode.Location = new System.Drawing.Point(4, 6);
            lblCardCode.Name = "lblCardCode";
            lblCardCode.Size = new System.Drawing.Size(94, 17);
            lblCardCode.TabIndex = 0;
            lblCardCode.Text = "Item";
            // 
            // editTextItemCode
            // 
            editTextItemCode.DataSourceInformation = null;
            editTextItemCode.Enabled = false;
            editTextItemCode.Location = new System.Drawing.Point(98, 6);
            editTextItemCode.Name = "editTextItemCode";
            editTextItemCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            editTextItemCode.Properties.Appearance.Options.UseFont = true;
            editTextItemCode.Properties.Appearance.Options.UseTextOptions = true;
            editTextItemCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            editTextItemCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            editTextItemCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            editTextItemCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            editTextItemCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            editTextItemCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            editTextItemCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            editTextItemCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            editTextItemCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            editTextItemCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            editTextItemCode.Properties.AutoHeight = false;
            editTextItemCode.Properties.DisplayFormat.FormatString = "f0";
            editTextItemCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            editTextItemCode.Properties.EditFormat.FormatString = "f0";
            editTextItemCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            editTextItemCode.Size = new System.Drawing.Size(100, 17);
            editTextItemCode.TabIndex = 2;
            // 
            // chkByParticipation
            // 
            chkByParticipation.AutoSize = true;
            chkByParticipation.DataSourceInformation = null;
            chkByParticipation.Font = new System.Drawing.Font("Tahoma", 8.25F);
            chkByParticipation.Location = new System.Drawing.Point(7, 71);
            chkByParticipation.Name = "chkByParticipation";
            chkByParticipation.Size = new System.Drawing.Size(103, 17);
            chkByParticipation.TabIndex = 41;
            chkByParticipation.Text = "Por Participação";
            chkByParticipation.UseVisualStyleBackColor = true;
            chkByParticipation.CheckedChanged += chkByParticipation_CheckedChanged;
            // 
            // staticText3
            // 
            staticText3.Font = new System.Drawing.Font("Tahoma", 8.25F);
            staticText3.LinkedTo = txtParticipationPercent;
            staticText3.Location = new System.Drawing.Point(127, 72);
            staticText3.Name = "staticText3";
            staticText3.Size = new System.Drawing.Size(96, 17);
            staticText3.TabIndex = 39;
            staticText3.Text = "% Participação";
            // 
            // lblCardName
            // 
            lblCardName.Font = new System.Drawing.Font("Tahoma", 8.25F);
            lblCardName.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            lblCardName.LinkedTo = editTextItemName;
            lblCardName.Location = new System.Drawing.Point(206, 6);
            lblCardName.Name = "lblCardName";
            lblCardName.Size = new System.Drawing.Size(66, 17);
            lblCardName.TabIndex = 2;
            lblCardName.Text = "Nome";
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(buttonApply);
            groupBox1.Controls.Add(comboBoxMonth);
            groupBox1.Controls.Add(staticText2);
            groupBox1.Controls.Add(comboBoxDay);
            groupBox1.Controls.Add(staticText1);
            groupBox1.Location = new System.Drawing.Point(209, 24);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(383, 42);
            groupBox1.TabIndex = 38;
            groupBox1.TabStop = false;
            groupBox1.Text = "Faturamento";
            // 
            // buttonApply
            // 
            buttonApply.Location = new System.Drawing.Point(288, 12);
            buttonApply.Name = "buttonApply";
            buttonApply.Size = new System.Drawing.Size(75, 23);
            buttonApply.TabIndex = 4;
            buttonApply.Text = "Aplicar";
            buttonApply.Click += buttonApply_Click;
            // 
            // comboBoxMonth
            // 
            comboBoxMonth.DataSourceInformation = null;
            comboBoxMonth.Location = new System.Drawing.Point(175, 17);
            comboBoxMonth.Name = "comboBoxMonth";
            comboBoxMonth.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            comboBoxMonth.Properties.Appearance.Options.UseFont = true;
            comboBoxMonth.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            comboBoxMonth.Properties.AppearanceDisabled.Options.UseBackColor = true;
            comboBoxMonth.Properties.AppearanceDisabled.Options.UseForeColor = true;
            comboBoxMonth.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            comboBoxMonth.Properties.AppearanceFocused.Options.UseBackColor = true;
            comboBoxMonth.Properties.AppearanceFocused.Options.UseForeColor = true;
            comboBoxMonth.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            comboBoxMonth.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            comboBoxMonth.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            comboBoxMonth.Properties.AutoHeight = false;
            comboBoxMonth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            comboBoxMonth.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            comboBoxMonth.ShowTextCombo = Obberel.UI.eShowTextCombo.Value;
            comboBoxMonth.Size = new System.Drawing.Size(76, 17);
            comboBoxMonth.TabIndex = 3;
            comboBoxMonth.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // staticText2
            // 
            staticText2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            staticText2.LinkedTo = comboBoxMonth;
            staticText2.Location = new System.Drawing.Point(133, 17);
            staticText2.Name = "staticText2";
            staticText2.Size = new System.Drawing.Size(42, 17);
            staticText2.TabIndex = 2;
            staticText2.Text = "Mês";
            // 
            // comboBoxDay
            // 
            comboBoxDay.DataSourceInformation = null;
            comboBoxDay.Location = new System.Drawing.Point(51, 17);
            comboBoxDay.Name = "comboBoxDay";
            comboBoxDay.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            comboBoxDay.Properties.Appearance.Options.UseFont = true;
            comboBoxDay.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            comboBoxDay.Properties.AppearanceDisabled.Options.UseBackColor = true;
            comboBoxDay.Properties.AppearanceDisabled.Options.UseForeColor = true;
            comboBoxDay.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            comboBoxDay.Properties.AppearanceFocused.Options.UseBackColor = true;
            comboBoxDay.Properties.AppearanceFocused.Options.UseForeColor = true;
            comboBoxDay.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            comboBoxDay.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            comboBoxDay.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            comboBoxDay.Properties.AutoHeight = false;
            comboBoxDay.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            comboBoxDay.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            comboBoxDay.ShowTextCombo = Obberel.UI.eShowTextCombo.Key;
            comboBoxDay.Size = new System.Drawing.Size(76, 17);
            comboBoxDay.TabIndex = 1;
            comboBoxDay.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // staticText1
            // 
            staticText1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            staticText1.LinkedTo = comboBoxDay;
            staticText1.Location = new System.Drawing.Point(6, 17);
            staticText1.Name = "staticText1";
            staticText1.Size = new System.Drawing.Size(45, 17);
            staticText1.TabIndex = 0;
            staticText1.Text = "Dia";
            // 
            // staticTextDueDate
            // 
            staticTextDueDate.Font = new System.Drawing.Font("Tahoma", 8.25F);
            staticTextDueDate.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            staticTextDueDate.LinkedTo = editDateTimeFirstDueDate;
            staticTextDueDate.Location = new System.Drawing.Point(4, 26);
            staticTextDueDate.Name = "staticTextDueDate";
            staticTextDueDate.Size = new System.Drawing.Size(94, 20);
            staticTextDueDate.TabIndex = 2;
            staticTextDueDate.Text = "Vencimento";
            // 
            // editDateTimeFirstDueDate
            // 
            editDateTimeFirstDueDate.DataSourceInformation = null;
            editDateTimeFirstDueDate.EditValue = null;
            editDateTimeFirstDueDate.Location = new System.Drawing.Point(98, 26);
            editDateTimeFirstDueDate.Name = "editDateTimeFirstDueDate";
            editDateTimeFirstDueDate.Properties.Appearance.Options.UseTextOptions = true;
            editDateTimeFirstDueDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            editDateTimeFirstDueDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            editDateTimeFirstDueDate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            editDateTimeFirstDueDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            editDateTimeFirstDueDate.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            editDateTimeFirstDueDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            editDateTimeFirstDueDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            editDateTimeFirstDueDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            editDateTimeFirstDueDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            editDateTimeFirstDueDate.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            editDateTimeFirstDueDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            editDateTimeFirstDueDate.Properties.Mask.ShowPlaceHolders = false;
            editDateTimeFirstDueDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            editDateTimeFirstDueDate.Size = new System.Drawing.Size(100, 20);
            toolTipTitleItem1.Text = "Vencimento Base";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "O vencimento base é utilizado para calcular automaticamente as datas de todas as parcelas de acordo com a Recorrência.";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            editDateTimeFirstDueDate.SuperTip = superToolTip1;
            editDateTimeFirstDueDate.TabIndex = 6;
            // 
            // staticText11
            // 
            staticText11.Font = new System.Drawing.Font("Tahoma", 8.25F);
            staticText11.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            staticText11.LinkedTo = editTextInstamentQuantity;
            staticText11.Location = new System.Drawing.Point(4, 49);
            staticText11.Name = "staticText11";
            staticText11.Size = new System.Drawing.Size(94, 17);
            staticText11.TabIndex = 37;
            staticText11.Text = "Parcelas";
            // 
            // editTextInstamentQuantity
            // 
            editTextInstamentQuantity.DataSourceInformation = null;
            editTextInstamentQuantity.DataType = Obberel.UI.BoDataType.Integer;
            editTextInstamentQuantity.DecimalPlaces = 0;
            editTextInstamentQuantity.Enabled = false;
            editTextInstamentQuantity.Location = new System.Drawing.Point(98, 49);
            editTextInstamentQuantity.Name = "editTextInstamentQuantity";
            editTextInstamentQuantity.Properties.AllowMouseWheel = false;
            editTextInstamentQuantity.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            editTextInstamentQuantity.Properties.Appearance.Options.UseFont = true;
            editTextInstamentQuantity.Properties.Appearance.Options.UseTextOptions = true;
            editTextInstamentQuantity.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            editTextInstamentQuantity.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            editTextInstamentQuantity.Properties.AppearanceDisabled.Options.UseBackColor = true;
            editTextInstamentQuantity.Properties.AppearanceDisabled.Options.UseForeColor = true;
            editTextInstamentQuantity.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            editTextInstamentQuantity.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            editTextInstamentQuantity.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            editTextInstamentQuantity.Properties.AppearanceFocused.Options.UseBackColor = true;
            editTextInstamentQuantity.Properties.AppearanceFocused.Options.UseForeColor = true;
            editTextInstamentQuantity.Properties.AppearanceFocused.Options.UseTextOptions = true;
            editTextInstamentQuantity.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            editTextInstamentQuantity.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            editTextInstamentQuantity.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            editTextInstamentQuantity.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            editTextInstamentQuantity.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            editTextInstamentQuantity.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            editTextInstamentQuantity.Properties.AutoHeight = false;
            editTextInstamentQuantity.Properties.DisplayFormat.FormatString = "f0";
            editTextInstamentQuantity.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            editTextInstamentQuantity.Properties.EditFormat.FormatString = "f0";
            editTextInstamentQuantity.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            editTextInstamentQuantity.Properties.Mask.EditMask = "f0";
            editTextInstamentQuantity.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            editTextInstamentQuantity.Size = new System.Drawing.Size(100, 17);
            editTextInstamentQuantity.TabIndex = 8;
            editTextInstamentQuantity.Leave += editTextInstamentQuantity_Leave;
            // 
            // lnkCardCode
            // 
            lnkCardCode.LinkedObjectType = Obberel.UI.BoLinkedObject.lf_Items;
            lnkCardCode.LinkedTo = editTextItemCode;
            lnkCardCode.Location = new System.Drawing.Point(64, 7);
            lnkCardCode.Name = "lnkCardCode";
            lnkCardCode.Size = new System.Drawing.Size(20, 14);
            lnkCardCode.TabIndex = 4;
            lnkCardCode.Text = "linkedButton1";
            // 
            // tabPageAdmDates
            // 
            tabPageAdmDates.Controls.Add(cbBaseDayOfBilling);
            tabPageAdmDates.Controls.Add(staticText5);
            tabPageAdmDates.Controls.Add(btnChangeDatesDay);
            tabPageAdmDates.Controls.Add(cbBaseDayOfDueDate);
            tabPageAdmDates.Controls.Add(staticText4);
            tabPageAdmDates.Name = "tabPageAdmDates";
            tabPageAdmDates.Size = new System.Drawing.Size(605, 98);
            tabPageAdmDates.Text = "Dia de vencimento/faturamento base";
            // 
            // cbBaseDayOfBilling
            // 
            cbBaseDayOfBilling.DataSourceInformation = null;
            cbBaseDayOfBilling.Location = new System.Drawing.Point(375, 7);
            cbBaseDayOfBilling.Name = "cbBaseDayOfBilling";
            cbBaseDayOfBilling.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            cbBaseDayOfBilling.Properties.Appearance.Options.UseFont = true;
            cbBaseDayOfBilling.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            cbBaseDayOfBilling.Properties.AppearanceDisabled.Options.UseBackColor = true;
            cbBaseDayOfBilling.Properties.AppearanceDisabled.Options.UseForeColor = true;
            cbBaseDayOfBilling.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            cbBaseDayOfBilling.Properties.AppearanceFocused.Options.UseBackColor = true;
            cbBaseDayOfBilling.Properties.AppearanceFocused.Options.UseForeColor = true;
            cbBaseDayOfBilling.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            cbBaseDayOfBilling.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            cbBaseDayOfBilling.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            cbBaseDayOfBilling.Properties.AutoHeight = false;
            cbBaseDayOfBilling.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cbBaseDayOfBilling.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cbBaseDayOfBilling.ShowTextCombo = Obberel.UI.eShowTextCombo.Key;
            cbBaseDayOfBilling.Size = new System.Drawing.Size(76, 17);
            cbBaseDayOfBilling.TabIndex = 8;
            cbBaseDayOfBilling.ToolTip = "Dia base para faturamento das parcelas Obs: Servirá como base nas datas de faturamento das parcelas de reajuste recorrente";
            cbBaseDayOfBilling.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // staticText5
            // 
            staticText5.Font = new System.Drawing.Font("Tahoma", 8.25F);
            staticText5.LinkedTo = cbBaseDayOfBilling;
            staticText5.Location = new System.Drawing.Point(233, 7);
            staticText5.Name = "staticText5";
            staticText5.Size = new System.Drawing.Size(142, 17);
            staticText5.TabIndex = 7;
            staticText5.Text = "Dia base para faturamento";
            // 
            // btnChangeDatesDay
            // 
            btnChangeDatesDay.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            btnChangeDatesDay.Location = new System.Drawing.Point(5, 68);
            btnChangeDatesDay.Name = "btnChangeDatesDay";
            btnChangeDatesDay.Size = new System.Drawing.Size(135, 23);
            btnChangeDatesDay.TabIndex = 6;
            btnChangeDatesDay.Text = "Ajustar parcelas";
            btnChangeDatesDay.ToolTip = "Ajusta o dia de vencimento/faturamento das parcelas com status \"Aberta\"";
            btnChangeDatesDay.Click += btnChangeDatesDay_Click;
            // 
            // cbBaseDayOfDueDate
            // 
            cbBaseDayOfDueDate.DataSourceInformation = null;
            cbBaseDayOfDueDate.Location = new System.Drawing.Point(147, 7);
            cbBaseDayOfDueDate.Name = "cbBaseDayOfDueDate";
            cbBaseDayOfDueDate.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            cbBaseDayOfDueDate.Properties.Appearance.Options.UseFont = true;
            cbBaseDayOfDueDate.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            cbBaseDayOfDueDate.Properties.AppearanceDisabled.Options.UseBackColor = true;
            cbBaseDayOfDueDate.Properties.AppearanceDisabled.Options.UseForeColor = true;
            cbBaseDayOfDueDate.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            cbBaseDayOfDueDate.Properties.AppearanceFocused.Options.UseBackColor = true;
            cbBaseDayOfDueDate.Properties.AppearanceFocused.Options.UseForeColor = true;
            cbBaseDayOfDueDate.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            cbBaseDayOfDueDate.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            cbBaseDayOfDueDate.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            cbBaseDayOfDueDate.Properties.AutoHeight = false;
            cbBaseDayOfDueDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cbBaseDayOfDueDate.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cbBaseDayOfDueDate.ShowTextCombo = Obberel.UI.eShowTextCombo.Key;
            cbBaseDayOfDueDate.Size = new System.Drawing.Size(76, 17);
            cbBaseDayOfDueDate.TabIndex = 3;
            cbBaseDayOfDueDate.ToolTip = "Dia base para vencimento das parcelas. Obs: Servirá como base nas datas de vencimento das parcelas de reajuste recorrente";
            cbBaseDayOfDueDate.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // staticText4
            // 
            staticText4.Font = new System.Drawing.Font("Tahoma", 8.25F);
            staticText4.LinkedTo = cbBaseDayOfDueDate;
            staticText4.Location = new System.Drawing.Point(5, 7);
            staticText4.Name = "staticText4";
            staticText4.Size = new System.Drawing.Size(142, 17);
            staticText4.TabIndex = 2;
            staticText4.Text = "Dia base para vencimento";
            // 
            // splitContent
            // 
            splitContent.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            splitContent.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContent.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            splitContent.Horizontal = false;
            splitContent.Location = new System.Drawing.Point(5, 5);
            splitContent.Name = "splitContent";
            // 
            // splitContent.Panel1
            // 
            splitContent.Panel1.Controls.Add(tblContract);
            splitContent.Panel1.Text = "Panel1";
            // 
            // splitContent.Panel2
            // 
            splitContent.Panel2.Controls.Add(txtCurrency);
            splitContent.Panel2.Controls.Add(editTextDocTotal);
            splitContent.Panel2.Controls.Add(lblDocTotal);
            splitContent.Panel2.Text = "Panel2";
            splitContent.Size = new System.Drawing.Size(610, 308);
            splitContent.SplitterPosition = 29;
            splitContent.TabIndex = 0;
            splitContent.Text = "spliContainer2";
            // 
            // tblContract
            // 
            tblContract.AppearancePage.Header.Options.UseTextOptions = true;
            tblContract.AppearancePage.Header.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            tblContract.Dock = System.Windows.Forms.DockStyle.Fill;
            tblContract.Location = new System.Drawing.Point(0, 0);
            tblContract.Name = "tblContract";
            tblContract.SelectedTabPage = pageInstallments;
            tblContract.Size = new System.Drawing.Size(610, 269);
            tblContract.TabIndex = 0;
            tblContract.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { pageInstallments });
            tblContract.TabPageWidth = 100;
            // 
            // pageInstallments
            // 
            pageInstallments.Controls.Add(dataGridLine);
            pageInstallments.Name = "pageInstallments";
            pageInstallments.Size = new System.Drawing.Size(608, 244);
            pageInstallments.Text = "Parcelas";
            // 
            // dataGridLine
            // 
            dataGridLine.Dock = System.Windows.Forms.DockStyle.Fill;
            dataGridLine.DontSavePosition = false;
            dataGridLine.Font = new System.Drawing.Font("Tahoma", 7.25F);
            dataGridLine.Location = new System.Drawing.Point(0, 0);
            dataGridLine.MainView = gridViewLines;
            dataGridLine.Name = "dataGridLine";
            dataGridLine.Size = new System.Drawing.Size(608, 244);
            dataGridLine.TabIndex = 10;
            dataGridLine.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridViewLines });
            // 
            // gridViewLines
            // 
            gridViewLines.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            gridViewLines.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            gridViewLines.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            gridViewLines.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            gridViewLines.Appearance.HeaderPanel.Image = ((System.Drawing.Image)(resources.GetObject("gridViewLines.Appearance.HeaderPanel.Image")));
            gridViewLines.Appearance.HeaderPanel.Options.UseImage = true;
            gridViewLines.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            gridViewLines.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            gridViewLines.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            gridViewLines.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            gridViewLines.GridControl = dataGridLine;
            gridViewLines.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            gridViewLines.Name = "gridViewLines";
            gridViewLines.OptionsCustomization.AllowGroup = false;
            gridViewLines.OptionsDetail.EnableMasterViewMode = false;
            gridViewLines.OptionsView.ColumnAutoWidth = false;
            gridViewLines.OptionsView.ShowFooter = true;
            gridViewLines.OptionsView.ShowGroupPanel = false;
            gridViewLines.ShowingEditor += gridViewLines_ShowingEditor;
            // 
            // txtCurrency
            // 
            txtCurrency.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            txtCurrency.Font = new System.Drawing.Font("Tahoma", 8.25F);
            txtCurrency.ForeColor = System.Drawing.Color.Blue;
            txtCurrency.LinkedTo = null;
            txtCurrency.Location = new System.Drawing.Point(419, 9);
            txtCurrency.Name = "txtCurrency";
            txtCurrency.Size = new System.Drawing.Size(34, 13);
            txtCurrency.TabIndex = 11;
            txtCurrency.Text = "$";
            // 
            // editTextDocTotal
            // 
            editTextDocTotal.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            editTextDocTotal.DataSourceInformation = null;
            editTextDocTotal.DataType = Obberel.UI.BoDataType.Amount;
            editTextDocTotal.DecimalPlaces = 6;
            editTextDocTotal.Enabled = false;
            editTextDocTotal.Location = new System.Drawing.Point(459, 8);
            editTextDocTotal.Name = "editTextDocTotal";
            editTextDocTotal.Properties.AllowMouseWheel = false;
            editTextDocTotal.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            editTextDocTotal.Properties.Appearance.Options.UseFont = true;
            editTextDocTotal.Properties.Appearance.Options.UseTextOptions = true;
            editTextDocTotal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            editTextDocTotal.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            editTextDocTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            editTextDocTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            editTextDocTotal.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            editTextDocTotal.Properties.AppearanceFocused.Options.UseBackColor = true;
            editTextDocTotal.Properties.AppearanceFocused.Options.UseForeColor = true;
            editTextDocTotal.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            editTextDocTotal.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            editTextDocTotal.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            editTextDocTotal.Properties.AutoHeight = false;
            editTextDocTotal.Properties.DisplayFormat.FormatString = "n6";
            editTextDocTotal.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            editTextDocTotal.Properties.EditFormat.FormatString = "n6";
            editTextDocTotal.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            editTextDocTotal.Properties.Mask.EditMask = "n6";
            editTextDocTotal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            editTextDocTotal.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            editTextDocTotal.Properties.MaskSettings.Set("mask", "n6");
            editTextDocTotal.Size = new System.Drawing.Size(148, 17);
            editTextDocTotal.TabIndex = 5;
            // 
            // lblDocTotal
            // 
            lblDocTotal.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            lblDocTotal.Font = new System.Drawing.Font("Tahoma", 8.25F);
            lblDocTotal.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            lblDocTotal.LinkedTo = editTextDocTotal;
            lblDocTotal.Location = new System.Drawing.Point(296, 8);
            lblDocTotal.Name = "lblDocTotal";
            lblDocTotal.Size = new System.Drawing.Size(163, 17);
            lblDocTotal.TabIndex = 2;
            lblDocTotal.Text = "Total";
            // 
            // pageAdditive
            // 
            pageAdditive.Name = "pageAdditive";
            pageAdditive.Size = new System.Drawing.Size(874, 187);
            flowLayoutPanelRight = new System.Windows.Forms.FlowLayoutPanel();
            flowLayoutPanelRight.SuspendLayout();
            // 
            // btnDraft
            // 
            btnDraft.Location = new System.Drawing.Point(344, 3);
            btnDraft.Name = "btnDraft";
            btnDraft.Size = new System.Drawing.Size(85, 23);
            btnDraft.TabIndex = 17;
            btnDraft.Text = "Gerar Minuta";
            btnDraft.Click += btnDraft_Click;
            // 
            // btnExportXLS
            // 
            btnExportXLS.Location = new System.Drawing.Point(253, 3);
            btnExportXLS.Name = "btnExportXLS";
            btnExportXLS.Size = new System.Drawing.Size(85, 23);
            btnExportXLS.TabIndex = 20;
            btnExportXLS.Text = "Exportar XLS";
            // 
            // btnImportXLS
            // 
            btnImportXLS.Location = new System.Drawing.Point(162, 3);
            btnImportXLS.Name = "btnImportXLS";
            btnImportXLS.Size = new System.Drawing.Size(85, 23);
            btnImportXLS.TabIndex = 19;
            btnImportXLS.Text = "Importar XLS";
            btnImportXLS.Click += btnImportXLS_Click;
            // 
            // btnSetProrateds
            // 
            btnSetProrateds.Location = new System.Drawing.Point(62, 3);
            btnSetProrateds.Name = "btnSetProrateds";
            btnSetProrateds.Size = new System.Drawing.Size(94, 23);
            btnSetProrateds.TabIndex = 18;
            btnSetProrateds.Text = "Pro Rata";
            btnSetProrateds.Click += btnSetProrateds_Click;
            // 
            // flowLayoutPanelRight
            // 
            flowLayoutPanelRight.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            flowLayoutPanelRight.AutoSize = true;
            flowLayoutPanelRight.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            flowLayoutPanelRight.Controls.Add(btnDraft);
            flowLayoutPanelRight.Controls.Add(btnExportXLS);
            flowLayoutPanelRight.Controls.Add(btnImportXLS);
            flowLayoutPanelRight.Controls.Add(btnSetProrateds);
            flowLayoutPanelRight.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            flowLayoutPanelRight.Location = new System.Drawing.Point(188, 467);
            flowLayoutPanelRight.Name = "flowLayoutPanelRight";
            flowLayoutPanelRight.Size = new System.Drawing.Size(432, 29);
            flowLayoutPanelRight.TabIndex = 21;
            flowLayoutPanelRight.WrapContents = false;
            // 
            // InstallmentForm
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(628, 505);
            Controls.Add(flowLayoutPanelRight);
            Controls.Add(splitClient);
            Controls.Add(cmdCancel);
            Controls.Add(cmdOK);
            IconOptions.ShowIcon = false;
            Name = "InstallmentForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Parcelas";
            ((System.ComponentModel.ISupportInitialize)(splitClient.Panel1)).EndInit();
            splitClient.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splitClient.Panel2)).EndInit();
            splitClient.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splitClient)).EndInit();
            splitClient.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(tabControlInstallments)).EndInit();
            tabControlInstallments.ResumeLayout(false);
            tabPageAdmInstallments.ResumeLayout(false);
            tabPageAdmInstallments.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(editTextItemName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtParticipationPercent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(editTextItemCode.Properties)).EndInit();
            groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(comboBoxMonth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(comboBoxDay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(editDateTimeFirstDueDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(editDateTimeFirstDueDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(editTextInstamentQuantity.Properties)).EndInit();
            tabPageAdmDates.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(cbBaseDayOfBilling.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cbBaseDayOfDueDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(splitContent.Panel1)).EndInit();
            splitContent.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splitContent.Panel2)).EndInit();
            splitContent.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splitContent)).EndInit();
            splitContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(tblContract)).EndInit();
            tblContract.ResumeLayout(false);
            pageInstallments.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dataGridLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridViewLines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(editTextDocTotal.Properties)).EndInit();
            flowLayoutPanelRight.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

    }
}
