/*
 * Lets the user pick an active contract that has measured-installment billing lines, review those
 * lines in a grid, edit their new quantity and unit price, and apply the changes through the
 * measured installment service. The parameterless constructor leaves contract selection free: the
 * chooser or the List button loads the grid through FillGrid. The equipment constructor fixes the
 * contract, copies a given line's values into the selected row, and pre-selects the rows. Each
 * edit goes through RefreshTotals, which marks the line Modified and puts the form into Update
 * mode. Save sends only selected Modified lines to the service, whose progress events drive a
 * splash wait form.
 */
using ContractOne.DI.Sbo;
using ContractOne.UI.Helpers;
using Obberel.Framework;
using Obberel.UI.Helpers;
using Obberel.UI.Permissions;
using Program = ContractOne.UI.Program;
using ContractOne.DI.Contracts.Readjustment;
using ContractOne.DI.Contracts.Billings.Interfaces;
using ContractOne.DI.Contracts.Billings.Services;
using ContractOne.DI.Contracts.MeasuredInstallmentAdjustments.Services;
using DevExpress.XtraEditors.Controls;
using ContractOne.DependencyInjection;
using ContractOne.DI.Contracts.MeasuredInstallmentAdjustments;
using ContractOne.UI.FormHelpers;
using DevExpress.DataAccess.UI.Native;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ContractOne.UI.Billings;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Helpers.Events;
using ContractOne.DI.Settings.DefaultReasons;
using ContractOne.UI.Approvations;
using ContractOne.Common.Verifications;
using Obberel.DI;
using ContractOne.DI.Factory;
using ContractOne.UI.Extensions;
using ContractOne.Common.Localizations;
using ContractOne.UI.ExtentionsUI;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraSplashScreen;
using System.Data;
using Obberel.UI;
using DevExpress.Utils;
using Obberel.DI.B1.UserPermissions;
using Obberel.UI.Helpers.Extentions;

namespace ContractOne.UI.Contracts
{
    /// <summary>
    /// Grid form over MeasuredInstallmentContractLine records; the DataSource list it binds is the
    /// same list whose items are later filtered and passed to the adjustment service.
    /// </summary>
    public class MeasuredInstallmentManagementForm : Obberel.UI.Form
    {
        private DimensionService _dimensionService;
        private CenterConstHelper _centerConstHelper;
        private LinkedButtonHelper _lnkButtonHelper;
        private IReadjustmentService _readjustmentServ;
        private IInstallmentService _installmentServ;
        private IMeasuredInstallmentContractLineQuery _measuredInstContractLineQuery;
        private IMeasuredInstallmentContractLineService _measuredInstContractLineServ;
        /// <summary>
        /// Set only by the equipment constructor. It makes RefreshTotals recalculate whatever
        /// column is focused, leaves grid editing unrestricted in SetEditableColumns, and sends the
        /// equipment list and contract to the service on save.
        /// </summary>
        private bool isEditingEquipment = false;
        /// <summary>
        /// Filled only by the equipment constructor and passed unchanged to
        /// AdjustmentMeasuredInstallment in Save.
        /// </summary>
        private List<ContractEquipment> _equipmentList;
        private Contract _contract;
        /// <summary>
        /// Created the first time RowCellStyle needs it and reused for every cell after that;
        /// Dispose releases it.
        /// </summary>
        private Font _boldFont;

        private Obberel.UI.SpliContainer spliContainer1;
        private Obberel.UI.SpliContainer spliContainer2;
        private Obberel.UI.GroupBox groupBox1;
        private Obberel.UI.Button cmdCancel;
        private Obberel.UI.Button cmdOk;
        private Obberel.UI.DataGrid gridContractLine;
        private DevExpress.XtraGrid.Views.Grid.GridView viewContractLine;
        private Obberel.UI.CheckBox chkKeepApportionmentConfig;
        public Obberel.UI.Button buttonCleanFilters;
        public Obberel.UI.Button buttonList;
        private Obberel.UI.LinkedButton lnkContract;
        public Obberel.UI.EditText txtContractId;
        private Obberel.UI.StaticText staticText15;
        public Obberel.UI.EditTextButton txtBtnContract;
        private System.ComponentModel.IContainer components = null;

        public MeasuredInstallmentManagementForm()
        {
            // The permission check runs before any control or service is created.
            Permission.HasPermission(Security.MeasuredInstallmentContractLine, PermissionType.OnlyRead, true);
            InitializeComponent();
            SetAllText();
            _lnkButtonHelper = new LinkedButtonHelper();
            _readjustmentServ = new ReadjustmentService();
            _installmentServ = new InstallmentService();
            _dimensionService = new DimensionService();
            _centerConstHelper = new CenterConstHelper(_dimensionService);
            _measuredInstContractLineQuery = new MeasuredInstallmentContractLineQuery();
            // The service comes from the kernel, not from new, and the form is passed to it;
            // SignEvents later subscribes to its progress events.
            _measuredInstContractLineServ = AppContractOneKernel.Resolve<IMeasuredInstallmentContractLineService>(this);
            chkKeepApportionmentConfig.Checked = true; // default check necessity adjust maintain apportionment config for lines

            // FormatGridLines must come after the services above because it reads
            // _centerConstHelper for the dimension columns; SignEvents comes last so the grid
            // handlers are attached to fully formatted columns.
            FormatGridLines();
            FormatContract();
            SignEvents();
        }
        
        public MeasuredInstallmentManagementForm(ContractLine contractLine, int contractId, string cardName, List<ContractEquipment> equipmentList, Contract contract)
        {
            Permission.HasPermission(Security.MeasuredInstallmentContractLine, PermissionType.OnlyRead, true);
            InitializeComponent();
            SetAllText();
            _lnkButtonHelper = new LinkedButtonHelper();
            _readjustmentServ = new ReadjustmentService();
            _installmentServ = new InstallmentService();
            _dimensionService = new DimensionService();
            _centerConstHelper = new CenterConstHelper(_dimensionService);
            _measuredInstContractLineQuery = new MeasuredInstallmentContractLineQuery();
            _measuredInstContractLineServ = AppContractOneKernel.Resolve<IMeasuredInstallmentContractLineService>(this);
            chkKeepApportionmentConfig.Checked = true; // default check necessity adjust maintain apportionment config for lines

            // Must be set before FormatGridLines, because SetEditableColumns reads it while the
            // grid is configured; setting it later would leave only the two New columns editable.
            isEditingEquipment = true;

            FormatGridLines();
            FormatContract();
            SignEvents();
            
            // The list and contract are kept as given and used only when Save calls the service.
            _equipmentList = equipmentList;
            _contract = contract;

            // The grid is loaded before the selected row is read, so the line below comes from
            // this contract's data.
            FillGrid(contractId);

            txtContractId.Text = contractId.ToString();
            txtBtnContract.Text = cardName;
            // Both contract fields are disabled, so the contract fixed by the caller cannot be
            // swapped for another one in this mode.
            txtContractId.Enabled = txtBtnContract.Enabled = false;

            // The caller's price, quantity and base due date are copied into the New fields of
            // whichever line GetSelected returns.
            MeasuredInstallmentContractLine line = viewContractLine.GetSelected<MeasuredInstallmentContractLine>();

            line.NewPriceUnit = contractLine.PriceUnit;
            line.NewQuantity = contractLine.Quantity;
            line.NewDueDateBase = contractLine.DueDateBase;

            // Passing true makes RefreshTotals act whatever column is focused. It marks the line
            // Modified, recalculates its new totals and switches to Update mode, so Save will
            // include the line without any user edit.
            RefreshTotals(viewContractLine, isEditingEquipment);

            // Every row starts selected so Save's selection filter covers them. The checkbox
            // column set in InitializeComponent is then replaced by plain row selection.
            viewContractLine.SelectAll();
            viewContractLine.OptionsSelection.MultiSelectMode = GridMultiSelectMode.RowSelect;
        }

        /// <summary>
        /// Wires the service progress events, the contract link button and the three grid handlers.
        /// Both constructors call it once, so handlers are not attached twice.
        /// </summary>
        private void SignEvents()
        {
            SetEventsFromService(_measuredInstContractLineServ);

            _lnkButtonHelper.SetContract(lnkContract, txtContractId);

            viewContractLine.CellValueChanged += ViewContractLine_CellValueChanged;
            viewContractLine.RowCellStyle += ViewContractLine_RowCellStyle;
            viewContractLine.ValidatingEditor += ViewContractLine_ValidatingEditor;
        }

        /// <summary>
        /// Paints the editable New quantity and New price columns green and bold. The derived New
        /// columns are painted green without bold, so the user can tell what they type from what is
        /// calculated.
        /// </summary>
        private void ViewContractLine_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            try
            {
                if (e.Column.FieldName.Equals(MeasuredInstallmentContractLine.NewFieldsName.NewQuantity)
                    || e.Column.FieldName.Equals(MeasuredInstallmentContractLine.NewFieldsName.NewPriceUnit))
                {
                    e.Appearance.ForeColor = Color.Green;
                    e.Appearance.BackColor = Color.LightGreen;
                    // Font is disposable, so one bold font is cached instead of a new one being
                    // built on every cell paint.
                    if (_boldFont is null) _boldFont = new Font(e.Appearance.Font, FontStyle.Bold);
                    e.Appearance.Font = _boldFont;
                }

                if (e.Column.FieldName.Equals(MeasuredInstallmentContractLine.NewFieldsName.NewDueDateBase)
                    || e.Column.FieldName.Equals(MeasuredInstallmentContractLine.NewFieldsName.NewBirthdayDate)
                    || e.Column.FieldName.Equals(MeasuredInstallmentContractLine.NewFieldsName.NewInstallmentTotal)
                    || e.Column.FieldName.Equals(MeasuredInstallmentContractLine.NewFieldsName.NewLineTotal)
                    || e.Column.FieldName.Equals(MeasuredInstallmentContractLine.NewFieldsName.NewQuantityBalance)
                    || e.Column.FieldName.Equals(MeasuredInstallmentContractLine.NewFieldsName.NewLineTotalBalance))
                {
                    e.Appearance.ForeColor = Color.Green;
                    e.Appearance.BackColor = Color.LightGreen;
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Any committed cell edit leads to a totals refresh. RefreshTotals itself decides from the
        /// focused column whether anything changes.
        /// </summary>
        private void ViewContractLine_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                if (!(sender is GridView view)) return;

                RefreshTotals(view, isEditingEquipment);
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, BoMessageTime.Long);
            }
        }

        /// <summary>
        /// Rejects zero or negative values in the New price and New quantity editors before they
        /// reach the row. The thrown message becomes the editor's error text and e.Valid is set to
        /// false; other columns pass unchecked.
        /// </summary>
        private void ViewContractLine_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            try
            {
                if (!(sender is GridView view)) return;

                if ((IsEditingNewPriceUnit(view) || IsEditingNewQuantity(view))
                    && e.Value.To<decimal>() <= 0)
                    throw new Exception("Valor inválido");
            }
            catch (Exception ex)
            {
                e.ErrorText = ex.Message;
                e.Valid = false;
            }
        }

        /// <summary>
        /// Handler for the linked button on the New installments total column. It opens the
        /// selected line's recalculated installments, or does nothing when no line is selected.
        /// </summary>
        private void LnkInstallments_Click(object sender, EventArgs e)
        {
            try
            {
                MeasuredInstallmentContractLine line = viewContractLine.GetSelected<MeasuredInstallmentContractLine>();

                if (line is null) return;

                ShowInstallments(line.NewInstallments);
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, BoMessageTime.Long);
            }
        }
        
        /// <summary>
        /// Sets up the contract chooser. It builds a query over Contract (T0) joined to
        /// ContractLine (T1) and binds it to the id and name boxes, with the after-lookup handler
        /// loading the grid.
        /// </summary>
        private void FormatContract()
        {
            // These objects only supply column metadata for the query; no record is read through
            // them.
            Contract contract = DBContractOne.CreateObject<Contract>();
            ContractLine contractLine = DBContractOne.CreateObject<ContractLine>();

            TableQuery tableQuery = new TableQuery(contract, false, "T0");
            TableQuery joinTableQueryRow = new TableQuery(contractLine, false, "T1");

            // Distinct is needed because the join produces one row per matching line; a contract
            // with three measured lines would otherwise be listed three times.
            tableQuery.Distinct = true;

            tableQuery.Fields.Add(contract.Collumns[Contract.FieldsName.Id]);
            tableQuery.Fields.Add(contract.Collumns[Contract.FieldsName.CardCode]);
            tableQuery.Fields.Add(contract.Collumns[Contract.FieldsName.CardName]);

            joinTableQueryRow.Fields.Add(contractLine.Collumns[ContractLine.FieldsName.BillingType]);
            joinTableQueryRow.Fields.Add(contractLine.Collumns[ContractLine.FieldsName.ContractId]);

            // Joins each contract to its lines on Contract.Id = ContractLine.ContractId.
            tableQuery.Joins.Add(new Join(joinTableQueryRow, new WhereCollection { 
                new QueryParam(contract.Collumns[Contract.FieldsName.Id]) { Value1Column = new QueryParam(contractLine.Collumns[ContractLine.FieldsName.ContractId]) } }));

            // Only active contracts are offered, and because of the second filter only those with
            // at least one measured-installment line.
            tableQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ContractStatusId], ContractStatusEnum.Active));
            tableQuery.Where.Add(new QueryParam(contractLine.Collumns[ContractLine.FieldsName.BillingType], BillingTypeEnum.MeasuredInstallment));

            ChooseFromListHelper chooseFromListHelper = new ChooseFromListHelper(
                txtContractId,
                txtBtnContract,
                tableQuery,
                Contract.FieldsName.Id,
                Contract.FieldsName.CardName,
                "Contratos".i18n());

            chooseFromListHelper.VisbleColumns.Add(Contract.FieldsName.Id);
            chooseFromListHelper.VisbleColumns.Add(Contract.FieldsName.CardCode);
            chooseFromListHelper.VisbleColumns.Add(Contract.FieldsName.CardName);

            chooseFromListHelper.AfterTryGetRecord += Choose_AfterTryGetRecord;
        }

        /// <summary>
        /// Runs after the chooser resolves a record and loads that contract's lines. A missing Id
        /// becomes 0 through the ?? fallback and returns early; the finally block restores the
        /// cursor even on that early return.
        /// </summary>
        private void Choose_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                int contractId = e.Record[Contract.FieldsName.Id]?.To<int>() ?? 0;

                if (0M.Equals(contractId)) return;

                CursorHelper.SetCursor(this, Cursors.WaitCursor);

                FillGrid(contractId);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        public void SetAllText()
        {
            this.SetText();
            this.groupBox1.SetText();
            this.chkKeepApportionmentConfig.SetText();
            this.buttonCleanFilters.SetText();
            this.buttonList.SetText();
            this.staticText15.SetText();
            this.cmdCancel.SetText();
            this.cmdOk.SetText();
        }

        /// <summary>
        /// Only Add and Update change the button caption; any other mode leaves the current text
        /// unchanged.
        /// </summary>
        private void SetTextButtonTranslation(Obberel.UI.Button pButton, BoFormMode pBoFormMode)
        {
            switch (pBoFormMode)
            {
                case BoFormMode.Add:
                    pButton.Text = "&OK".i18n();
                    break;

                case BoFormMode.Update:
                    pButton.Text = "&Atualizar".i18n();
                    break;
            }
        }

        /// <summary>
        /// Formats the grid columns from the MeasuredInstallmentContractLine column metadata plus
        /// lookup extensions for the company database. It then sets visibility, editability and
        /// read-only state in that order, so the later calls see the result of the earlier ones.
        /// </summary>
        private void FormatGridLines()
        {
            string company = Program.GetCompanyDb();
            TableAdapterFieldCollection fieldCollection = DBContractOne.CreateObject<MeasuredInstallmentContractLine>().Collumns;

            GridViewExtensionsHelper gridViewExtensionHelp = new GridViewExtensionsHelper(company);

            viewContractLine.FormatGrid(fieldCollection
                , gridViewExtensionHelp.UnitMeasureExtension()
                , gridViewExtensionHelp.LineSourceExtension()
                , gridViewExtensionHelp.MeasurementByExtension()
                , gridViewExtensionHelp.UsageExtension()
                , gridViewExtensionHelp.BillingTypeExtension()
                , gridViewExtensionHelp.RecurrenceTypeExtension()
                , gridViewExtensionHelp.WhsCodeExtension()
                , gridViewExtensionHelp.ProjectCodeExtension()
                , gridViewExtensionHelp.FinancialIndexExtension()
                , gridViewExtensionHelp.SalesPersonExtension()
                , gridViewExtensionHelp.DisagreedStatusIdExtension()
                , gridViewExtensionHelp.LineProcessTypeExprension()
                , gridViewExtensionHelp.ReadjustmentValueTypeExtension()
                , gridViewExtensionHelp.UseItemListExtension()
                , gridViewExtensionHelp.CalculationTypeExprension()
                , gridViewExtensionHelp.GuaranteedMinimumTypeExtension()
                , _centerConstHelper.ocrCode
                , _centerConstHelper.ocrCode2
                , _centerConstHelper.ocrCode3
                , _centerConstHelper.ocrCode4
                , _centerConstHelper.ocrCode5);

            SetVisibleColumns();
            SetEditableColumns();
            SetReadOnlyColumns();


            #region [ New Çode Dimension ]

            // Dimension labels and visibility come from the helper's configuration and are applied
            // after the general visibility list, so they can change it.
            _centerConstHelper.ChageLabelsDimensionsCode(viewContractLine);
            _centerConstHelper.ChangeVisibilityDimensionsCode(viewContractLine);

            #endregion

            viewContractLine.Columns[ContractLine.FieldsName.ItemCode].SetLinkedButton(BoLinkedObject.oitm);
            // Clicking the New installments total opens the recalculated installments through
            // LnkInstallments_Click.
            viewContractLine.Columns[MeasuredInstallmentContractLine.NewFieldsName.NewInstallmentTotal].SetLinkedButton(LnkInstallments_Click, false);

            FormatStringFromQtdAndPrice();

            viewContractLine.CreateMenuExportLocalized();
            viewContractLine.CreateMenuLocalized();
            viewContractLine.BestFitColumns();

        }

        /// <summary>
        /// The grid shows only the listed fields; any column not named here is hidden, including
        /// those added by FormatGrid.
        /// </summary>
        private void SetVisibleColumns()
        {
            List<string> visibleColumnsBilling = new List<string>()
            {
                ContractLine.FieldsName.LineNum,
                ContractLine.FieldsName.ItemCode,
                ContractLine.FieldsName.ItemName,
                ContractLine.FieldsName.MeasureUnitId,
                ContractLine.FieldsName.Quantity,
                ContractLine.FieldsName.PriceUnit,
                ContractLine.FieldsName.LineTotal,
                MeasuredInstallmentContractLine.NewFieldsName.NewQuantity,
                MeasuredInstallmentContractLine.NewFieldsName.NewPriceUnit,
                MeasuredInstallmentContractLine.NewFieldsName.NewLineTotal,
                ContractLine.FieldsName.BillingType,
                ContractLine.FieldsName.RecurrenceType,
                ContractLine.FieldsName.QuantityBalance,
                ContractLine.FieldsName.LineTotalBalance,
                MeasuredInstallmentContractLine.NewFieldsName.NewQuantityBalance,
                MeasuredInstallmentContractLine.NewFieldsName.NewLineTotalBalance,
                ContractLine.FieldsName.ReferenceDate,
                ContractLine.FieldsName.DueDateBase,
                ContractLine.FieldsName.BirthdayDate,
                MeasuredInstallmentContractLine.NewFieldsName.NewDueDateBase,
                MeasuredInstallmentContractLine.NewFieldsName.NewBirthdayDate,
                ContractLine.FieldsName.InstallmentsTotal,
                MeasuredInstallmentContractLine.NewFieldsName.NewInstallmentTotal,
                ContractLine.FieldsName.MeasurementById,
                ContractLine.FieldsName.UsageId,
                ContractLine.FieldsName.OcrCode,
                ContractLine.FieldsName.OcrCode2,
                ContractLine.FieldsName.OcrCode3,
                ContractLine.FieldsName.OcrCode4,
                ContractLine.FieldsName.OcrCode5,
                ContractLine.FieldsName.SourceId,
                ContractLine.FieldsName.GroupNum,
                ContractLine.FieldsName.WhsCode,
                ContractLine.FieldsName.PrjCode,
                ContractLine.FieldsName.PrjCode,
                ContractLine.FieldsName.PrjCode,
                ContractLine.FieldsName.PrjCode,
                ContractLine.FieldsName.PrjCode,
                ContractLine.FieldsName.PrjCode,
                ContractLine.FieldsName.PrjCode
            };

            viewContractLine.SetVisbleOnly(visibleColumnsBilling);
        }

        /// <summary>
        /// In normal mode only New quantity and New price are editable. In equipment mode this
        /// restriction is skipped and the grid keeps whatever editability FormatGrid gave it.
        /// </summary>
        private void SetEditableColumns()
        {
            if (!isEditingEquipment)
            {
                List<string> editableColumns = new List<string>() {
                    MeasuredInstallmentContractLine.NewFieldsName.NewQuantity,
                    MeasuredInstallmentContractLine.NewFieldsName.NewPriceUnit
                };

                viewContractLine.SetEditableOnly(editableColumns);
            }
        }

        /// <summary>
        /// Item code and New installments total are read-only; the passed true is handed to
        /// GridViewFormatHelper unchanged.
        /// </summary>
        private void SetReadOnlyColumns()
        {
            List<string> readOnlyColumns = new List<string>() {
                    ContractLine.FieldsName.ItemCode,
                    MeasuredInstallmentContractLine.NewFieldsName.NewInstallmentTotal
                };

            GridViewFormatHelper.SetReadOnlyColumns(viewContractLine, readOnlyColumns, true);
        }

        private void SetContractLine(ContractLine contractLine)
        {
            List<ContractLine> contractLines = new List<ContractLine>() { contractLine };
            this.gridContractLine.DataSource = contractLines;
            viewContractLine.SelectAll();
            viewContractLine.BestFitColumns();
        }

        /// <summary>
        /// FormatString do campo quantidade e preço com código dinamico de acordo com a unidade de medida para o apresentação da unidade de medida.
        /// </summary>
        private void FormatStringFromQtdAndPrice()
        {
            UnitMeasureGridHelper unitMeasureGridHelper = new UnitMeasureGridHelper(viewContractLine);
            unitMeasureGridHelper.SetUnitFieldName(ContractLineAbstract.FieldsName.MeasureUnitId);
            unitMeasureGridHelper.SetQuantityFieldNames(
                MeasuredInstallmentContractLine.NewFieldsName.NewQuantity
                );
            unitMeasureGridHelper.SetValueFieldNames(
                MeasuredInstallmentContractLine.NewFieldsName.NewPriceUnit
               );
        }

        /// <summary>
        /// An empty installment list gives a status-bar message. Otherwise a non-modal list form
        /// opens, so the user can keep working here.
        /// </summary>
        private void ShowInstallments(List<Installment> installments)
        {
            if (installments.IsEmpty())
            {
                SetTextOnStatusBar("Parcelas não encontradas".i18n(), BoMessageTime.Long);
            }
            else
            {
                InstallmentListForm installmentListForm = new InstallmentListForm(installments);
                installmentListForm.Show();
            }
        }

        /// <summary>
        /// These checks read the focused column, not the column of the edited cell, so they depend
        /// on the edit happening in the focused cell.
        /// </summary>
        private bool IsEditingNewQuantity(GridView view)
        {
            return view.FocusedColumn.FieldName == MeasuredInstallmentContractLine.NewFieldsName.NewQuantity;
        }

        private bool IsEditingNewPriceUnit(GridView view)
        {
            return view.FocusedColumn.FieldName == MeasuredInstallmentContractLine.NewFieldsName.NewPriceUnit;
        }

        /// <summary>
        /// Builds the service parameter from the contract id box, the keep-apportionment checkbox
        /// and the user's comment. An id of 0 throws before anything is sent.
        /// </summary>
        private MeasuredInstallmentContractLineParam GetMsrInstContractLinetParam(string comment)
        {
            int contractId = txtContractId.Text.To<int>();

            if (0M.Equals(contractId)) throw new Exception("Contrato não informado".i18n());

            return new MeasuredInstallmentContractLineParam(contractId, 
                chkKeepApportionmentConfig.Checked, 
                comment);
        }

        /// <summary>
        /// Replaces the grid's DataSource with a fresh list from the query, so any unsaved edits
        /// and Modified states on the previous list are dropped.
        /// </summary>
        private void FillGrid(int contractId)
        {
            List<MeasuredInstallmentContractLine> contractLines = _measuredInstContractLineQuery.GetMsrInstContractLines(contractId);

            gridContractLine.DataSource = contractLines;
            viewContractLine.BestFitColumns();
        }

        /// <summary>
        /// Clears only the two contract boxes; the grid keeps the lines already loaded.
        /// </summary>
        private void CleanFilters()
        {
            txtContractId.EditValue = String.Empty;
            txtBtnContract.EditValue = String.Empty;
        }

        /// <summary>
        /// Switches cmdOk to Update mode and caption once; later edits find the form already in
        /// edit and return early.
        /// </summary>
        private void SetUpdateFormMode()
        {
            if (this.IsFormEdit()) return;

            base.UpdateFormMode(cmdOk, BoFormMode.Update);
            SetTextButtonTranslation(cmdOk, BoFormMode.Update);
        }

        /// <summary>
        /// For an edit in the New price or New quantity column, or any edit in equipment mode, it
        /// marks the line Modified (only if not already Modified), has the line recompute its New
        /// totals, redraws the focused row and enters Update mode. Other edits leave the line
        /// untouched.
        /// </summary>
        private void RefreshTotals(GridView view, bool isEditingQeuipment)
        {
            MeasuredInstallmentContractLine line = viewContractLine.GetSelected<MeasuredInstallmentContractLine>();

            if (line is null) return;

            if ((IsEditingNewPriceUnit(view) || IsEditingNewQuantity(view))
                || isEditingQeuipment)
            {
                if (!Verify.IsEqualStateRecord(line, eState.Modified)) 
                    line.SetModifyState();

                line.RefreshNewTotals();
                view.RefreshRow(view.FocusedRowHandle);

                SetUpdateFormMode();
            }
        }
        
        /// <summary>
        /// Asks for confirmation and a comment, builds the parameter, and sends only the lines that
        /// are both selected and Modified. For example, with three selected lines of which one was
        /// edited, one line is sent. It returns false on a declined dialog or an empty result,
        /// which keeps the form open.
        /// </summary>
        private bool Save()
        {
            QuestionCommentForm questionCommentForm = new QuestionCommentForm("Deseja ajustar os valores contratuais e o parcelamento em aberto das linhas selecionadas e alteradas?".i18n(), false);

            if (questionCommentForm.ShowDialog(this) != DialogResult.Yes) return false;

            CursorHelper.SetCursor(this, Cursors.WaitCursor);

            // The contract id is checked only after the user confirms; an id of 0 throws here and
            // cmdOk_Click shows the error.
            MeasuredInstallmentContractLineParam param = GetMsrInstContractLinetParam(questionCommentForm.Comment);

            List<MeasuredInstallmentContractLine> measuredInstContractLines = 
                GetSelectedsHelper.GetSelectedList<MeasuredInstallmentContractLine>(viewContractLine)
                .Where(c => Verify.IsEqualStateRecord(c, eState.Modified)) // update only modified lines
                .ToList();

            if (measuredInstContractLines.IsEmpty())
            {
                SetTextOnStatusBar("Nenhuma linha selecionada".i18n(), BoMessageTime.Long);

                return false;
            }
            
            // Equipment mode passes the stored equipment list and contract as well; otherwise only
            // the lines and parameter are sent.
            if (isEditingEquipment) _measuredInstContractLineServ.AdjustmentMeasuredInstallment(measuredInstContractLines, param, _equipmentList, _contract);
            else _measuredInstContractLineServ.AdjustmentMeasuredInstallment(measuredInstContractLines, param);

            ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
            return true;
        }

        #region [ events ]

        /// <summary>
        /// Reloads the grid for the typed contract id, and reports an error for id 0 instead of
        /// clearing the grid.
        /// </summary>
        private void buttonList_Click(object sender, EventArgs e)
        {
            try
            {
                int contractId = txtContractId.Text.To<int>();
                if (0M.Equals(contractId)) throw new Exception("Contrato não informado".i18n());
                FillGrid(contractId);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        private void buttonCleanFilters_Click(object sender, EventArgs e)
        {
            try
            {
                CleanFilters();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Saves only when the form is in edit mode. A false Save returns without closing, and
        /// without an edit OK just closes with DialogResult.OK.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.IsFormEdit())
                {
                    CursorHelper.SetCursor(this, Cursors.WaitCursor);
                    if (!Save()) return;
                }

                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                // The wait form is closed before the error is shown, so a failure during the
                // service call does not leave the progress splash on screen over the message.
                CloseWaitForm();
                ShowMessageError(ex);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        #endregion

        #region [ OnProcessEvents ]

        /// <summary>
        /// The service raises start, progress and end events during an adjustment; these handlers
        /// map them onto a single splash wait form.
        /// </summary>
        private void SetEventsFromService(IMeasuredInstallmentContractLineService service)
        {
            service.OnProcessDoc += Service_OnProcessDoc;
            service.OnStartProcessDoc += Service_OnStartProcessDoc;
            service.OnEndProcessDoc += Service_OnEndProcessDoc;
        }

        private void Service_OnProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            try
            {
                // The wait form description is replaced with the current percent text on each
                // progress event.
                SplashScreenManager.Default.SetWaitFormDescription(args.Percent.To<string>());
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void Service_OnStartProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            try
            {
                // A new wait form is shown only when none exists or none is visible, so repeated
                // start events reuse the one already open.
                if ((SplashScreenManager.Default == null)
                    || !SplashScreenManager.Default.IsSplashFormVisible)
                {
                    SplashScreenManager.ShowForm(this, typeof(ProgressWaitForm), true, true, false);
                    SplashScreenManager.Default.SetWaitFormCaption(args.Description);
                    SplashScreenManager.Default.SendCommand(WaitFormCommand.ShowProgressBar, args.ShowPressBar);
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void Service_OnEndProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            try
            {
                CloseWaitForm();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Closing is guarded the same way as opening, so calling this with no splash open, as
        /// cmdOk_Click may do, does nothing.
        /// </summary>
        private void CloseWaitForm()
        {
            if ((SplashScreenManager.Default != null) && SplashScreenManager.Default.IsSplashFormVisible)
                SplashScreenManager.CloseForm();
        }

        #endregion

        #region [ Designer ]

        /// <summary>
        /// Besides the designer components, the cached bold font is disposed here because it was
        /// created in code, not by the designer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing) _boldFont?.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a top filter group and the lines grid inside an inner split container, with OK
        /// and Cancel in a fixed bottom panel. The grid starts with checkbox multi-selection, which
        /// the equipment constructor changes to row selection.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, null, true, true);
            this.spliContainer1 = new Obberel.UI.SpliContainer();
            this.spliContainer2 = new Obberel.UI.SpliContainer();
            this.groupBox1 = new Obberel.UI.GroupBox();
            this.chkKeepApportionmentConfig = new Obberel.UI.CheckBox();
            this.buttonCleanFilters = new Obberel.UI.Button();
            this.buttonList = new Obberel.UI.Button();
            this.lnkContract = new Obberel.UI.LinkedButton();
            this.txtContractId = new Obberel.UI.EditText();
            this.staticText15 = new Obberel.UI.StaticText();
            this.txtBtnContract = new Obberel.UI.EditTextButton();
            this.gridContractLine = new Obberel.UI.DataGrid();
            this.viewContractLine = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.cmdCancel = new Obberel.UI.Button();
            this.cmdOk = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel1)).BeginInit();
            this.spliContainer1.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel2)).BeginInit();
            this.spliContainer1.Panel2.SuspendLayout();
            this.spliContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2.Panel1)).BeginInit();
            this.spliContainer2.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2.Panel2)).BeginInit();
            this.spliContainer2.Panel2.SuspendLayout();
            this.spliContainer2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtContractId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnContract.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridContractLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewContractLine)).BeginInit();
            this.SuspendLayout();
            // 
            // splashScreenManager1
            // 
            splashScreenManager1.ClosingDelay = 500;
            // 
            // spliContainer1
            // 
            this.spliContainer1.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            this.spliContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spliContainer1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.spliContainer1.Horizontal = false;
            this.spliContainer1.Location = new System.Drawing.Point(0, 0);
            this.spliContainer1.Name = "spliContainer1";
            this.spliContainer1.Panel1.Controls.Add(this.spliContainer2);
            this.spliContainer1.Panel1.Text = "Panel1";
            this.spliContainer1.Panel2.Controls.Add(this.cmdCancel);
            this.spliContainer1.Panel2.Controls.Add(this.cmdOk);
            this.spliContainer1.Panel2.Text = "Panel2";
            this.spliContainer1.Size = new System.Drawing.Size(850, 391);
            this.spliContainer1.SplitterPosition = 47;
            this.spliContainer1.TabIndex = 0;
            this.spliContainer1.Text = "spliContainer1";
            // 
            // spliContainer2
            // 
            this.spliContainer2.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.spliContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spliContainer2.Horizontal = false;
            this.spliContainer2.Location = new System.Drawing.Point(0, 0);
            this.spliContainer2.Name = "spliContainer2";
            this.spliContainer2.Panel1.Controls.Add(this.groupBox1);
            this.spliContainer2.Panel1.Text = "Panel1";
            this.spliContainer2.Panel2.Controls.Add(this.gridContractLine);
            this.spliContainer2.Panel2.Text = "Panel2";
            this.spliContainer2.Size = new System.Drawing.Size(850, 338);
            this.spliContainer2.SplitterPosition = 81;
            this.spliContainer2.TabIndex = 0;
            this.spliContainer2.Text = "spliContainer2";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.chkKeepApportionmentConfig);
            this.groupBox1.Controls.Add(this.buttonCleanFilters);
            this.groupBox1.Controls.Add(this.buttonList);
            this.groupBox1.Controls.Add(this.lnkContract);
            this.groupBox1.Controls.Add(this.staticText15);
            this.groupBox1.Controls.Add(this.txtContractId);
            this.groupBox1.Controls.Add(this.txtBtnContract);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(844, 76);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Selecione um contrato";
            // 
            // chkKeepApportionmentConfig
            // 
            this.chkKeepApportionmentConfig.AutoSize = true;
            this.chkKeepApportionmentConfig.DataSourceInformation = null;
            this.chkKeepApportionmentConfig.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.chkKeepApportionmentConfig.Location = new System.Drawing.Point(13, 47);
            this.chkKeepApportionmentConfig.Name = "chkKeepApportionmentConfig";
            this.chkKeepApportionmentConfig.Size = new System.Drawing.Size(209, 17);
            this.chkKeepApportionmentConfig.TabIndex = 193;
            this.chkKeepApportionmentConfig.Text = "Manter configuração de rateio do item";
            this.chkKeepApportionmentConfig.UseVisualStyleBackColor = true;
            // 
            // buttonCleanFilters
            // 
            this.buttonCleanFilters.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCleanFilters.Location = new System.Drawing.Point(760, 21);
            this.buttonCleanFilters.Name = "buttonCleanFilters";
            this.buttonCleanFilters.Size = new System.Drawing.Size(75, 23);
            this.buttonCleanFilters.TabIndex = 195;
            this.buttonCleanFilters.Text = "Limpar";
            this.buttonCleanFilters.Click += new System.EventHandler(this.buttonCleanFilters_Click);
            // 
            // buttonList
            // 
            this.buttonList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonList.Location = new System.Drawing.Point(679, 21);
            this.buttonList.Name = "buttonList";
            this.buttonList.Size = new System.Drawing.Size(75, 23);
            this.buttonList.TabIndex = 194;
            this.buttonList.Text = "Listar";
            this.buttonList.Click += new System.EventHandler(this.buttonList_Click);
            // 
            // lnkContract
            // 
            this.lnkContract.LinkedTo = this.txtContractId;
            this.lnkContract.Location = new System.Drawing.Point(62, 25);
            this.lnkContract.Name = "lnkContract";
            this.lnkContract.Size = new System.Drawing.Size(20, 14);
            this.lnkContract.TabIndex = 192;
            this.lnkContract.Text = "linkedButton2";
            // 
            // txtContractId
            // 
            this.txtContractId.DataSourceInformation = null;
            this.txtContractId.DataType = Obberel.UI.BoDataType.Integer;
            this.txtContractId.Location = new System.Drawing.Point(83, 24);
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
            this.txtContractId.Size = new System.Drawing.Size(78, 17);
            this.txtContractId.TabIndex = 189;
            // 
            // staticText15
            // 
            this.staticText15.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText15.ForeColor = System.Drawing.Color.DimGray;
            this.staticText15.LinkedTo = this.txtContractId;
            this.staticText15.Location = new System.Drawing.Point(10, 24);
            this.staticText15.Name = "staticText15";
            this.staticText15.Size = new System.Drawing.Size(73, 17);
            this.staticText15.TabIndex = 191;
            this.staticText15.Text = "Contrato";
            // 
            // txtBtnContract
            // 
            this.txtBtnContract.DataSourceInformation = null;
            this.txtBtnContract.Location = new System.Drawing.Point(162, 24);
            this.txtBtnContract.Name = "txtBtnContract";
            this.txtBtnContract.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtBtnContract.Properties.Appearance.Options.UseFont = true;
            this.txtBtnContract.Properties.Appearance.Options.UseTextOptions = true;
            this.txtBtnContract.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnContract.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtBtnContract.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtBtnContract.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtBtnContract.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtBtnContract.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnContract.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtBtnContract.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtBtnContract.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtBtnContract.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtBtnContract.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnContract.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtBtnContract.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtBtnContract.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtBtnContract.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtBtnContract.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnContract.Properties.AutoHeight = false;
            this.txtBtnContract.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtBtnContract.Properties.DisplayFormat.FormatString = "f0";
            this.txtBtnContract.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBtnContract.Properties.EditFormat.FormatString = "f0";
            this.txtBtnContract.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBtnContract.Size = new System.Drawing.Size(378, 17);
            this.txtBtnContract.TabIndex = 190;
            // 
            // gridContractLine
            // 
            this.gridContractLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridContractLine.DontSavePosition = false;
            this.gridContractLine.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridContractLine.Location = new System.Drawing.Point(0, 0);
            this.gridContractLine.MainView = this.viewContractLine;
            this.gridContractLine.Name = "gridContractLine";
            this.gridContractLine.Size = new System.Drawing.Size(850, 251);
            this.gridContractLine.TabIndex = 0;
            this.gridContractLine.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewContractLine});
            // 
            // viewContractLine
            // 
            this.viewContractLine.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.viewContractLine.GridControl = this.gridContractLine;
            this.viewContractLine.Name = "viewContractLine";
            this.viewContractLine.OptionsSelection.MultiSelect = true;
            this.viewContractLine.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.viewContractLine.OptionsView.ColumnAutoWidth = false;
            this.viewContractLine.OptionsView.ShowDetailButtons = false;
            this.viewContractLine.OptionsView.ShowGroupPanel = false;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdCancel.Location = new System.Drawing.Point(93, 13);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "Cancelar";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(12, 13);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 0;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // MeasuredInstallmentManagementForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(850, 391);
            this.Controls.Add(this.spliContainer1);
            this.IconOptions.ShowIcon = false;
            this.Name = "MeasuredInstallmentManagementForm";
            this.Text = "Administração de itens com faturamento parcelado medido";
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel1)).EndInit();
            this.spliContainer1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel2)).EndInit();
            this.spliContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).EndInit();
            this.spliContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2.Panel1)).EndInit();
            this.spliContainer2.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2.Panel2)).EndInit();
            this.spliContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2)).EndInit();
            this.spliContainer2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtContractId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnContract.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridContractLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewContractLine)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
