/*
 * Shows a contract's balance statement in two tabs: balance movements per item, and calculated
 * measurement values with a total. The constructor checks the select permission on contracts,
 * builds the controls, sets their texts, stores the ids, then calls InitilizeForm. InitilizeForm
 * formats both grids and only then calls FillControls, which loads rows for the contract id. The
 * balance-line type and base id passed in pick the movement row drawn in bold. Link buttons on the
 * rows open the item, contract, additive, disagreement or measurement behind each line.
 */
using DialogResult = System.Windows.Forms.DialogResult;
namespace ContractOne.UI.Contracts
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using ContractOne.Common.Localizations;
    using ContractOne.DI;
    using ContractOne.DI.Contracts;
    using ContractOne.DI.Contracts.Additivies;
    using ContractOne.DI.Contracts.Measurements.MeasurementCalcTotals;
    using ContractOne.DI.Factory;
    using ContractOne.DI.Measurements;
    using ContractOne.UI.Contracts.Additivies;
    using ContractOne.UI.Extensions;
    using ContractOne.UI.ExtentionsUI;
    using ContractOne.UI.Helpers;
    using ContractOne.UI.Measurements;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using Obberel.DI.B1.UserPermissions;
    using Obberel.Framework;
    using Obberel.UI;
    using Obberel.UI.Helpers.Extentions;
    using Obberel.UI.Permissions;

    /// <summary>
    /// Opened through the static ShowBalanceForm overloads, which build it with the row to
    /// highlight and show it non-modally.
    /// </summary>
    public class ContractLineBalanceForm : Form, IFormLanguage
    {
        /// <summary>
        /// Supplies both the column list used to format amountView (GetAllColumns) and its rows
        /// (GetAll by contract id).
        /// </summary>
        private readonly ContractLineBalanceQuery contractBalanceLine = new();

        /// <summary>
        /// Wires the measurement-id link column in viewMsrCalc and opens contracts from the BaseId
        /// link in amountView.
        /// </summary>
        private LinkedButtonHelper _lnkButtonHelper;

        private readonly int _contractId;

        private readonly int _contractLineid;

        /// <summary>
        /// Together with _baseId, names the movement row to highlight; BalanceLineTypeEnum.Empty
        /// turns highlighting off.
        /// </summary>
        private readonly BalanceLineTypeEnum _balanceLineTypeEnum;

        private readonly int _baseId;

        /// <summary>
        /// Assigned in InitilizeForm before FillControls, which reads it through FillViewMsrCalc.
        /// </summary>
        private IMeasurementCalculationService _msrCalcServ;

        private DataGrid amountGrid;

        private GridView amountView;

        private Button closeButton;

        private TabControl tabControl1;

        private DevExpress.XtraTab.XtraTabPage tabPageAmount;

        private DevExpress.XtraTab.XtraTabPage tabPageMsrCalc;

        private DataGrid gridMsrCalc;

        private GridView viewMsrCalc;

        private IContainer components = null;

        /// <summary>
        /// Created on the first highlighted row from that row's font, then reused for later rows;
        /// released in Dispose.
        /// </summary>
        private System.Drawing.Font _boldFont;

        private StaticText lbMeasurementValueSum;

        private EditText txtMeasurementValueSum;

        public ContractLineBalanceForm(int contractId, int contractLineid, BalanceLineTypeEnum balanceLineTypeEnum, int baseId)
        {
            Permission.HasPermission(Security.Contract, PermissionType.Select, true);
            // The designer code creates every control, so SetAnchors and SetAllText must run after
            // it.
            this.InitializeComponent();

            this.SetAnchors();
            this.SetAllText();

            _lnkButtonHelper = new LinkedButtonHelper();
            _contractId = contractId;
            _contractLineid = contractLineid;
            _balanceLineTypeEnum = balanceLineTypeEnum;
            _baseId = baseId;
            // Must run after the fields are set, because FillControls reads _contractId.
            InitilizeForm();
        }

        private void SetAnchors()
        {
            this.amountGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        }

        private void InitilizeForm()
        {
            var db = new DBContractOne();
            var companyDatabase = Program.GetCompanyDb();
            var ext = new GridViewExtensionsHelper(companyDatabase);
            _msrCalcServ = new MeasurementCalculationService();
            // Both grids are formatted before FillControls binds data to them.
            this.FormatAmount(db);
            this.FormatGridMsrCalc(db, ext);
            this.FillControls();
        }

        private void FormatGridMsrCalc(DBContractOne db, GridViewExtensionsHelper ext)
        {
            var measurementStatusExtension = GridViewExtensionAdapter.CreateFormatGridParam<ContractOne.DI.Measurements.MeasurementStatus>(
                db, MeasurementCalculation.FieldsName.MeasurementStatus, Obberel.DI.TableAdapterDomain<ContractOne.DI.Measurements.MeasurementStatusEnum>.FieldsName.ID,
                Obberel.DI.TableAdapterDomain<ContractOne.DI.Measurements.MeasurementStatusEnum>.FieldsName.Description);
            this.viewMsrCalc.FormatGrid<MeasurementCalculation>(db, measurementStatusExtension, ext.BillingTypeExtension());
            SetColumnsVisible();
            this.FormatColumns();
            // Groups the rows by item code; FillViewMsrCalc expands all groups after loading.
            this.viewMsrCalc.Columns[MeasurementCalculation.FieldsName.ItemCode].Group();
            _lnkButtonHelper.SetMeasurement(this.viewMsrCalc, MeasurementCalculation.FieldsName.MeasurementId);
            // Colors the MeasurementValue cells by status; see ViewMsrCalc_RowCellStyle.
            this.viewMsrCalc.RowCellStyle += ViewMsrCalc_RowCellStyle;
        }

        private void SetColumnsVisible()
        {
            var columns = new List<string>() {
                MeasurementCalculation.FieldsName.ContractLineId,
                MeasurementCalculation.FieldsName.LineNum,
                MeasurementCalculation.FieldsName.ItemCode,
                MeasurementCalculation.FieldsName.ItemName,
                MeasurementCalculation.FieldsName.DateAdd,
                MeasurementCalculation.FieldsName.MeasurementId,
                MeasurementCalculation.FieldsName.MeasurementStatus,
                MeasurementCalculation.FieldsName.MeasurementValue
            };
            // Every column not in this list is hidden.
            this.viewMsrCalc.SetVisbleOnly(columns);
        }

        private void FormatColumns()
        {
            GridViewFormatHelper.FormatNumericColumn(this.viewMsrCalc, "n2", MeasurementCalculation.FieldsName.MeasurementValue);
            // The measurement id column still carries the link button set in FormatGridMsrCalc.
            GridViewFormatHelper.SetReadOnlyColumns(viewMsrCalc, new List<string>() { MeasurementCalculation.FieldsName.MeasurementId }, true);
        }

        private void FillViewMsrCalc(int contractId)
        {
            var msr = _msrCalcServ.GetMeasurementCalculations(contractId);
            this.gridMsrCalc.DataSource = msr;
            this.viewMsrCalc.BestFitColumns();
            this.viewMsrCalc.ExpandAllGroups();
            // Canceled calculations are left out of the total. For example, values 100, 40
            // (canceled) and 60 give 160. An empty list gives 0.
            this.txtMeasurementValueSum.EditValue = msr.Where(c => !c.IsStatusCanceled()).Sum(c => c.MeasurementValue);
        }

        private bool IsFieldMeasurementValue(string fieldName) => MeasurementCalculation.FieldsName.MeasurementValue.Equals(fieldName);

        /// <summary>
        /// Colors only the MeasurementValue cell, red for a canceled calculation and green
        /// otherwise. It returns early when the row isn't a MeasurementCalculation.
        /// </summary>
        private void ViewMsrCalc_RowCellStyle(object? sender, RowCellStyleEventArgs e)
        {
            try
            {
                var rdr = this.viewMsrCalc.GetRow(e.RowHandle) as MeasurementCalculation;
                if (rdr == null) return;
                if (IsFieldMeasurementValue(e.Column.FieldName) && rdr.IsStatusCanceled()) e.Appearance.ForeColor = System.Drawing.Color.Red;
                if (IsFieldMeasurementValue(e.Column.FieldName) && !rdr.IsStatusCanceled()) e.Appearance.ForeColor = System.Drawing.Color.Green;
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void FillControls()
        {
            // Loads every balance line of the contract; the rows are grouped by item code in
            // FormatAmount and expanded here.
            this.amountGrid.DataSource = contractBalanceLine.GetAll(this._contractId);
            this.amountView.ExpandAllGroups();
            this.amountView.BestFitColumns();
            FillViewMsrCalc(this._contractId);
        }

        private void FormatAmount(DBContractOne db)
        {
            // Maps the BaseTypeId column to the balance-line type descriptions.
            var balanceLineTypeExtension = GridViewExtensionAdapter.CreateFormatGridParam<BalanceLineType>(
                db, ContractLineBalance.FieldsName.BaseTypeId, Obberel.DI.TableAdapterDomain<BalanceLineTypeEnum>.FieldsName.ID,
                Obberel.DI.TableAdapterDomain<BalanceLineTypeEnum>.FieldsName.Description);
            this.amountView.FormatGrid(this.contractBalanceLine.GetAllColumns(), balanceLineTypeExtension);
            this.amountView.Columns[ContractLineBalance.FieldsName.BaseId].OptionsColumn.ReadOnly = true;
            // ItemCode opens the item, while BaseId opens the source document through
            // DocumentLinkedButtonClick.
            this.amountView.Columns[ContractLineAbstract.FieldsName.ItemCode].SetLinkedButton(BoLinkedObject.lf_Items);
            this.amountView.Columns[ContractLineBalance.FieldsName.BaseId].SetLinkedButton(DocumentLinkedButtonClick, false);
            // Hides the ContractLineId and Id columns.
            this.amountView.SetVisible(new List<string>() { ContractLineBalance.FieldsName.ContractLineId, ContractLineBalance.FieldsName.Id }, false);
            this.amountView.Columns[ContractLineAbstract.FieldsName.ItemCode].Group();
            this.amountView.RowStyle += amountView_RowStyle;
            this.amountView.RowCellStyle += amountView_RowCellStyle;
            this.amountView.CreateMenuExportLocalized();
        }

        /// <summary>
        /// Colors the In columns green when either QuantityIn or AmountIn is above zero. For
        /// example, QuantityIn 0 with AmountIn 250 turns both In cells green. The Out columns turn
        /// red on the same test over QuantityOut and AmountOut.
        /// </summary>
        private void amountView_RowCellStyle(object? sender, RowCellStyleEventArgs e)
        {
            try
            {

                var rdr = this.amountView.GetDataRow(e.RowHandle);
                if ((e.Column.FieldName == ContractLineBalance.FieldsName.QuantityIn || e.Column.FieldName == ContractLineBalance.FieldsName.AmountIn) && (rdr.Field<decimal>(ContractLineBalance.FieldsName.QuantityIn) > decimal.Zero || rdr.Field<decimal>(ContractLineBalance.FieldsName.AmountIn) > decimal.Zero))
                {
                    e.Appearance.ForeColor = System.Drawing.Color.Green;
                }
                if ((e.Column.FieldName == ContractLineBalance.FieldsName.QuantityOut || e.Column.FieldName == ContractLineBalance.FieldsName.AmountOut) && (rdr.Field<decimal>(ContractLineBalance.FieldsName.QuantityOut) > decimal.Zero || rdr.Field<decimal>(ContractLineBalance.FieldsName.AmountOut) > decimal.Zero))
                {
                    e.Appearance.ForeColor = System.Drawing.Color.Red;
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void amountView_RowStyle(object? sender, RowStyleEventArgs e)
        {
            try
            {
                var rdr = this.amountView.GetDataRow(e.RowHandle);
                if (rdr == null) return;
                // With Empty no row is highlighted.
                if (_balanceLineTypeEnum != BalanceLineTypeEnum.Empty)
                {
                    var rowBalanceLineType = (BalanceLineTypeEnum)rdr.Field<int>(ContractLineBalance.FieldsName.BaseTypeId);
                    // Bolds the row only when both the balance-line type and BaseId match the
                    // values the form was opened with.
                    if (_balanceLineTypeEnum == rowBalanceLineType && rdr.Field<int>(ContractLineBalance.FieldsName.BaseId) == _baseId)
                    {
                        // The ??= builds the bold font only once.
                        e.Appearance.Font = _boldFont ??= new System.Drawing.Font(e.Appearance.Font, System.Drawing.FontStyle.Bold);
                    }
                }

            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        internal static void ShowBalanceForm(int contractId, int contractLineId)
        {
            // Loads the contract first and uses its Id both as the contract to list and as the
            // base id to highlight.
            var contract = DBContractOne.GetByKey<Contract>(contractId, LanguageExtension.i18n("Medição"));
            // Highlights the contract's own row, which has type Contract and base id equal to the
            // contract id.
            var balanceForm = new ContractLineBalanceForm(contract.Id, contractLineId, BalanceLineTypeEnum.Contract, contract.Id);
            balanceForm.Show();
        }


        internal static void ShowBalanceForm(MeasurementLine measurmendLineId)
        {
            // Finds the measurement that owns the line, so the form lists its contract and
            // highlights the measurement's row.
            var measurment = DBContractOne.GetByKey<Measurement>(measurmendLineId.MeasurementId, LanguageExtension.i18n("Medição"));
            var balanceForm = new ContractLineBalanceForm(measurment.ContractId, measurmendLineId.ContractLineId, BalanceLineTypeEnum.Measurement, measurment.Id);
            balanceForm.Show();
        }

        private void closeButton_Click(object? sender, EventArgs e)
        {
            try
            {
                // Sets DialogResult to OK before closing, for callers that read it.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Opens the source document of the focused movement row according to its balance-line
        /// type. A record that GetByKey doesn't find ends the handler without a message.
        /// </summary>
        private void DocumentLinkedButtonClick(object? sender, ButtonPressedEventArgs buttonPressedEventArgs)
        {
            try
            {
                var dataRowView = this.amountView.GetFocusedDataRow();
                if (dataRowView == null) return;
                // The type and base id are read from the focused row, not from the cell whose
                // button was pressed.
                var balanceLineType = (BalanceLineTypeEnum)dataRowView[ContractLineBalance.FieldsName.BaseTypeId].To<int>();
                var baseId = dataRowView[ContractLineBalance.FieldsName.BaseId].To<int>();

                switch (balanceLineType)
                {
                    // Empty rows have no document to open.
                    case BalanceLineTypeEnum.Empty:
                        break;
                    case BalanceLineTypeEnum.Contract:
                    // Contract and FirstLevel both open a contract by base id.
                    case BalanceLineTypeEnum.FirstLevel:
                        _lnkButtonHelper.ShowContract(baseId);
                        break;
                    case BalanceLineTypeEnum.Additive:
                        var contractAditive = DBContractOne.GetByKey<ContractAdditive>(baseId);
                        if (contractAditive == null) return;
                        // The additive form opens in OK mode, while the disagreement and
                        // measurement forms below open in view mode.
                        new ContractAdditiveForm(contractAditive, BoFormMode.fm_OK_MODE).Show();
                        break;
                    case BalanceLineTypeEnum.DisagreementContract:
                        var disagreement = DBContractOne.GetByKey<DisagreementContract>(baseId);
                        if (disagreement == null) return;
                        // The disagreement form also needs its contract, which is loaded through
                        // the disagreement's ContractId.
                        var disagreementContract = DBContractOne.GetByKey<Contract>(disagreement.ContractId);
                        new DisagreementContractForm(disagreementContract, BoFormMode.fm_VIEW_MODE, disagreement).Show();
                        break;
                    case BalanceLineTypeEnum.Measurement:
                    // Measurement and MeasurementLine rows both open the measurement whose id is
                    // in BaseId.
                    case BalanceLineTypeEnum.MeasurementLine:
                        var msr = DBContractOne.GetByKey<Measurement>(baseId);
                        if (msr == null) return;
                        new MeasurementForm(msr, BoFormMode.fm_VIEW_MODE).Show();
                        break;
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Applies localized texts to the form, tab pages, label, button and both group panels.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();
            this.viewMsrCalc.SetGroupPanelText();
            this.lbMeasurementValueSum.SetText();
            this.tabPageAmount.SetText();
            this.tabPageMsrCalc.SetText();
            this.closeButton.SetText();
            this.amountView.SetGroupPanelText();
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // The bold font is created here, not by the designer, so the container doesn't release
            // it; it is released here instead.
            if (disposing) _boldFont?.Dispose();

            base.Dispose(disposing);
        }


        /// <summary>
        /// Sets up each control between BeginInit/SuspendLayout and the matching
        /// EndInit/ResumeLayout at the end, so layout runs once after every property is set.
        /// </summary>
        private void InitializeComponent()
        {
            this.amountGrid = new DataGrid();
            this.amountView = new GridView();
            this.closeButton = new Button();
            this.tabControl1 = new TabControl();
            this.tabPageAmount = new DevExpress.XtraTab.XtraTabPage();
            this.tabPageMsrCalc = new DevExpress.XtraTab.XtraTabPage();
            this.lbMeasurementValueSum = new StaticText();
            this.txtMeasurementValueSum = new EditText();
            this.gridMsrCalc = new DataGrid();
            this.viewMsrCalc = new GridView();
            ((System.ComponentModel.ISupportInitialize)(this.amountGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.amountView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPageAmount.SuspendLayout();
            this.tabPageMsrCalc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMeasurementValueSum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridMsrCalc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewMsrCalc)).BeginInit();
            SuspendLayout();
            // 
            // amountGrid
            // 
            this.amountGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.amountGrid.DontSavePosition = false;
            this.amountGrid.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.amountGrid.Location = new System.Drawing.Point(0, 0);
            this.amountGrid.MainView = this.amountView;
            this.amountGrid.Name = "amountGrid";
            this.amountGrid.Size = new System.Drawing.Size(692, 350);
            this.amountGrid.TabIndex = 0;
            this.amountGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.amountView});
            // 
            // amountView
            // 
            this.amountView.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (244)))), ((int) (((byte) (231)))), ((int) (((byte) (156)))));
            this.amountView.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.amountView.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (244)))), ((int) (((byte) (231)))), ((int) (((byte) (156)))));
            this.amountView.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.amountView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (244)))), ((int) (((byte) (231)))), ((int) (((byte) (156)))));
            this.amountView.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.amountView.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (244)))), ((int) (((byte) (231)))), ((int) (((byte) (156)))));
            this.amountView.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.amountView.GridControl = this.amountGrid;
            this.amountView.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.amountView.Name = "amountView";
            this.amountView.OptionsCustomization.AllowSort = false;
            this.amountView.OptionsView.ColumnAutoWidth = false;
            this.amountView.OptionsView.ShowGroupPanel = false;
            // 
            // closeButton
            // 
            this.closeButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.closeButton.Location = new System.Drawing.Point(6, 369);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 1;
            this.closeButton.Text = "Fechar";
            this.closeButton.Click += new EventHandler(this.closeButton_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tabControl1.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Bottom;
            this.tabControl1.Location = new System.Drawing.Point(6, 2);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.tabPageAmount;
            this.tabControl1.Size = new System.Drawing.Size(720, 357);
            this.tabControl1.TabIndex = 2;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageAmount,
            this.tabPageMsrCalc});
            // 
            // tabPageAmount
            // 
            this.tabPageAmount.Controls.Add(this.amountGrid);
            this.tabPageAmount.Name = "tabPageAmount";
            this.tabPageAmount.Size = new System.Drawing.Size(692, 350);
            this.tabPageAmount.Text = "Saldo do Contrato";
            // 
            // tabPageMsrCalc
            // 
            this.tabPageMsrCalc.Controls.Add(this.lbMeasurementValueSum);
            this.tabPageMsrCalc.Controls.Add(this.txtMeasurementValueSum);
            this.tabPageMsrCalc.Controls.Add(this.gridMsrCalc);
            this.tabPageMsrCalc.Name = "tabPageMsrCalc";
            this.tabPageMsrCalc.Size = new System.Drawing.Size(692, 350);
            this.tabPageMsrCalc.Text = "Total Medido (Calculado)";
            // 
            // lbMeasurementValueSum
            // 
            this.lbMeasurementValueSum.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.lbMeasurementValueSum.LinkedTo = this.txtMeasurementValueSum;
            this.lbMeasurementValueSum.Location = new System.Drawing.Point(517, 330);
            this.lbMeasurementValueSum.Name = "lbMeasurementValueSum";
            this.lbMeasurementValueSum.Size = new System.Drawing.Size(74, 17);
            this.lbMeasurementValueSum.TabIndex = 6;
            this.lbMeasurementValueSum.Text = "Total Medido";
            // 
            // txtMeasurementValueSum
            // 
            this.txtMeasurementValueSum.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.txtMeasurementValueSum.DataSourceInformation = null;
            this.txtMeasurementValueSum.DataType = Obberel.UI.BoDataType.dt_SUM;
            this.txtMeasurementValueSum.Enabled = false;
            this.txtMeasurementValueSum.Location = new System.Drawing.Point(591, 330);
            this.txtMeasurementValueSum.Name = "txtMeasurementValueSum";
            this.txtMeasurementValueSum.Properties.AllowMouseWheel = false;
            this.txtMeasurementValueSum.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtMeasurementValueSum.Properties.Appearance.Options.UseFont = true;
            this.txtMeasurementValueSum.Properties.Appearance.Options.UseTextOptions = true;
            this.txtMeasurementValueSum.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtMeasurementValueSum.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (217)))), ((int) (((byte) (229)))), ((int) (((byte) (242)))));
            this.txtMeasurementValueSum.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtMeasurementValueSum.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtMeasurementValueSum.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtMeasurementValueSum.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtMeasurementValueSum.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (243)))), ((int) (((byte) (156)))));
            this.txtMeasurementValueSum.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtMeasurementValueSum.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtMeasurementValueSum.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtMeasurementValueSum.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtMeasurementValueSum.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (217)))), ((int) (((byte) (229)))), ((int) (((byte) (242)))));
            this.txtMeasurementValueSum.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtMeasurementValueSum.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtMeasurementValueSum.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtMeasurementValueSum.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtMeasurementValueSum.Properties.AutoHeight = false;
            this.txtMeasurementValueSum.Properties.DisplayFormat.FormatString = "n2";
            this.txtMeasurementValueSum.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtMeasurementValueSum.Properties.EditFormat.FormatString = "n2";
            this.txtMeasurementValueSum.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtMeasurementValueSum.Properties.Mask.EditMask = "n2";
            this.txtMeasurementValueSum.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtMeasurementValueSum.Size = new System.Drawing.Size(100, 17);
            this.txtMeasurementValueSum.TabIndex = 5;
            // 
            // gridMsrCalc
            // 
            this.gridMsrCalc.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.gridMsrCalc.DontSavePosition = false;
            this.gridMsrCalc.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridMsrCalc.Location = new System.Drawing.Point(0, -2);
            this.gridMsrCalc.MainView = this.viewMsrCalc;
            this.gridMsrCalc.Name = "gridMsrCalc";
            this.gridMsrCalc.Size = new System.Drawing.Size(692, 330);
            this.gridMsrCalc.TabIndex = 2;
            this.gridMsrCalc.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewMsrCalc});
            // 
            // viewMsrCalc
            // 
            this.viewMsrCalc.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (244)))), ((int) (((byte) (231)))), ((int) (((byte) (156)))));
            this.viewMsrCalc.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.viewMsrCalc.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (244)))), ((int) (((byte) (231)))), ((int) (((byte) (156)))));
            this.viewMsrCalc.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.viewMsrCalc.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (244)))), ((int) (((byte) (231)))), ((int) (((byte) (156)))));
            this.viewMsrCalc.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.viewMsrCalc.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (244)))), ((int) (((byte) (231)))), ((int) (((byte) (156)))));
            this.viewMsrCalc.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.viewMsrCalc.GridControl = this.gridMsrCalc;
            this.viewMsrCalc.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.viewMsrCalc.Name = "viewMsrCalc";
            this.viewMsrCalc.OptionsCustomization.AllowSort = false;
            this.viewMsrCalc.OptionsView.ColumnAutoWidth = false;
            this.viewMsrCalc.OptionsView.ShowDetailButtons = false;
            this.viewMsrCalc.OptionsView.ShowGroupPanel = false;
            // 
            // ContractLineBalanceForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(729, 402);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.closeButton);
            this.Name = "ContractLineBalanceForm";
            this.Text = "Extrato do Saldo do Contrato";
            ((System.ComponentModel.ISupportInitialize)(this.amountGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.amountView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPageAmount.ResumeLayout(false);
            this.tabPageMsrCalc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtMeasurementValueSum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridMsrCalc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewMsrCalc)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
