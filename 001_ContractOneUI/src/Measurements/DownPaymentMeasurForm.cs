/*
 * Shows a contract's down payments in a grid so the user can choose which ones, and how much of
 * each, go against a measurement. The constructor takes the caller's lists and works on them in
 * place. It refreshes each row's balance, seeds the amount to pay from it, then overlays what the
 * measurement already holds before formatting and binding the grid. Grid edits, the select-all box
 * and the cell editor guard keep the Sel flag, PaidSum and the total in step. Only OK writes the
 * selected rows back into the measurement, and only in add or edit mode.
 */
using ContractOne.Common.Extentions;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DependencyInjection;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Measurements;
using ContractOne.DI.Sbo.AdministrationServices;
using ContractOne.Domain.Extensions;
using ContractOne.UI.Contracts;
using ContractOne.UI.Extensions;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Obberel.DI;
using Obberel.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;

namespace ContractOne.UI.Measurements
{
    public class DownPaymentMeasurForm : Form, IFormLanguage
    {
        /// <summary>
        /// Wires the contract link button on the ContractId column in FormatControls.
        /// </summary>
        private LinkedButtonHelper _lnkButtonHelper;
        /// <summary>
        /// Rows bound to the grid; selection and amount edits change these objects directly and
        /// never touch a copy.
        /// </summary>
        private List<ContractDownPayment> _contractDownPayment;
        /// <summary>
        /// Measurement whose MsrDownPayments is read when the form opens and written when OK is
        /// pressed.
        /// </summary>
        private Measurement _measurement = null;
        /// <summary>
        /// Mode the caller opened the form in; it decides whether PaidSum and Sel can be edited and
        /// whether OK saves anything.
        /// </summary>
        private BoFormMode _formMode;
        private IAdministrationSboService _administrationSboService;

        private Button cmdOk;
        private DataGrid grdDownPaymentMeasur;
        private DevExpress.XtraGrid.Views.Grid.GridView viewDownPaymentMeasur;
        private EditText txtDownPayTotal;
        private System.ComponentModel.IContainer components = null;
        private StaticText staticText1;
        private CheckBox chkSelectAll;
        private Button button1;

        /// <summary>
        /// Order matters: balances are refreshed before PaidSum is seeded from them, and saved
        /// values are overlaid after seeding so they win. Formatting and binding come last, so the
        /// grid shows the final values.
        /// </summary>
        public DownPaymentMeasurForm(List<ContractDownPayment> contractDownPayment, Measurement measurement, BoFormMode pMode)
        {
            _formMode = pMode;
            this._administrationSboService = AppContractOneKernel.Resolve<IAdministrationSboService>(this);

            this.InitializeComponent();
            _lnkButtonHelper = new LinkedButtonHelper();

            _measurement = measurement;
            this._contractDownPayment = contractDownPayment;
            // Runs UpdateBalance with the measurement's Id on every row before Balance is read
            // below.
            _contractDownPayment.ForEach(x => x.UpdateBalance(_measurement.Id));
            this.SetAvailableBalanceAsPaidSum();
            this.SetAllText();
            this.SyncListsToEditMode();
            this.InitializeForm();
            this.UpdateFormMode(this.cmdOk, BoFormMode.fm_OK_MODE);
            this.SetTextButtonTranslation(this.cmdOk, BoFormMode.fm_OK_MODE);
            // In read-only modes the select-all box is disabled, matching the Sel column's editor
            // guard.
            chkSelectAll.Enabled = !Verify.IsFormReadOnly(_formMode);
        }

        /// <summary>
        /// Suggests paying the full remaining balance, floored at zero: a balance of -15 gives
        /// PaidSum 0 and a balance of 300 gives 300.
        /// </summary>
        private void SetAvailableBalanceAsPaidSum()
        {
            this._contractDownPayment
                .ForEach(x => x.PaidSum = Math.Max(x.Balance, 0));
        }

        /// <summary>
        /// In add mode the defaults from SetAvailableBalanceAsPaidSum are kept. Otherwise each
        /// saved measurement row is matched to a grid row by DocEntry, which then takes the saved
        /// PaidSum and is marked selected. Saved rows with no matching DocEntry are ignored.
        /// </summary>
        private void SyncListsToEditMode()
        {
            if (this._formMode == BoFormMode.fm_ADD_MODE)
                return;

            if (this._measurement.MsrDownPayments == null || !this._measurement.MsrDownPayments.Any())
                return;

            this._measurement.MsrDownPayments
                .ForEach(x =>
                {
                    ContractDownPayment downPayment = _contractDownPayment
                        .FirstOrDefault(a => a.DocEntry == x.DocEntry);

                    if (downPayment != null)
                    {
                        downPayment.PaidSum = x.PaidSum;
                        downPayment.Sel = true;
                    }
                });

            // Reached only when saved rows exist, so the total is recalculated only after they
            // were applied.
            this.UpdateTotal();
        }

        private void InitializeForm()
        {
            this.FormatControls();
            this.FillControls();
        }



        /// <summary>
        /// Builds the columns before the data source is set in FillControls. Only PaidSum and the
        /// Sel column are meant to be edited, and PaidSum only in add or edit mode.
        /// </summary>
        private void FormatControls()
        {
            viewDownPaymentMeasur.SetSelectColumn("Sel", "Seleciona".i18n());
            viewDownPaymentMeasur.Columns.AddVisible(MeasurementDownPayment.FieldsName.ContractId, MeasurementDownPayment.FieldsDescription.ContractId);
            viewDownPaymentMeasur.Columns.AddVisible(MeasurementDownPayment.FieldsName.DocEntry, MeasurementDownPayment.FieldsDescription.DocEntry);
            viewDownPaymentMeasur.Columns.AddVisible(MeasurementDownPayment.FieldsName.DocTotal, MeasurementDownPayment.FieldsDescription.DocTotal);
            viewDownPaymentMeasur.Columns.AddVisible(MeasurementDownPayment.FieldsName.Balance, MeasurementDownPayment.FieldsDescription.Balance);
            viewDownPaymentMeasur.Columns.AddVisible(MeasurementDownPayment.FieldsName.PaidSum, MeasurementDownPayment.FieldsDescription.PaidSum);
            viewDownPaymentMeasur.Columns.AddVisible(MeasurementDownPayment.FieldsName.IsPaid, "Pago".i18n());
            viewDownPaymentMeasur.Columns[MeasurementDownPayment.FieldsName.IsPaid].OptionsColumn.AllowEdit = false;
            viewDownPaymentMeasur.Columns[MeasurementDownPayment.FieldsName.IsPaid].OptionsColumn.ReadOnly = true;
            viewDownPaymentMeasur.Columns[MeasurementDownPayment.FieldsName.ContractId].OptionsColumn.AllowEdit = false;
            viewDownPaymentMeasur.Columns[MeasurementDownPayment.FieldsName.ContractId].OptionsColumn.ReadOnly = true;
            viewDownPaymentMeasur.Columns[MeasurementDownPayment.FieldsName.DocEntry].OptionsColumn.AllowEdit = true;
            viewDownPaymentMeasur.Columns[MeasurementDownPayment.FieldsName.DocEntry].OptionsColumn.ReadOnly = true;
            viewDownPaymentMeasur.Columns[MeasurementDownPayment.FieldsName.DocTotal].OptionsColumn.AllowEdit = false;
            viewDownPaymentMeasur.Columns[MeasurementDownPayment.FieldsName.DocEntry].SetLinkedButton(BoLinkedObject.lf_PurcharseDownPayment);
            viewDownPaymentMeasur.Columns[MeasurementDownPayment.FieldsName.Balance].OptionsColumn.AllowEdit = false;
            viewDownPaymentMeasur.Columns[MeasurementDownPayment.FieldsName.Balance].OptionsColumn.ReadOnly = true;
            viewDownPaymentMeasur.Columns[MeasurementDownPayment.FieldsName.PaidSum].OptionsColumn.AllowEdit = this.IsAddOrEdditMode();
            this.FormatDonwPaymentPaidSum();
            _lnkButtonHelper.SetContract(viewDownPaymentMeasur, MeasurementDownPayment.FieldsName.ContractId);
            // Further checks before an editor opens are made in
            // viewDownPaymentMeasur_ShowingEditor.
            viewDownPaymentMeasur.ShowingEditor += new CancelEventHandler(viewDownPaymentMeasur_ShowingEditor);
            SetSelectColumnPostOnClick();
            viewDownPaymentMeasur.SetColors();
            this.SetColorForNoPaidDocument();

            // Paints the whole row dark salmon when Balance equals 0.
            DevExpress.XtraGrid.StyleFormatCondition formatBalance = new StyleFormatCondition();
            formatBalance.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            formatBalance.Column = viewDownPaymentMeasur.Columns[MeasurementDownPayment.FieldsName.Balance];
            formatBalance.Appearance.BackColor = Color.DarkSalmon;
            formatBalance.Value1 = 0;
            formatBalance.ApplyToRow = true;
            // Adds a link button to the Balance column that opens the balance detail for the
            // focused row.
            viewDownPaymentMeasur.Columns[MeasurementDownPayment.FieldsName.Balance].SetLinkedButton(new ButtonPressedEventHandler(linkedButtonDownPayBalance_Click), false);

            GridViewFormatHelper.FormatDecimalPlaces(this.viewDownPaymentMeasur, 6, MeasurementDownPayment.FieldsName.PaidSum);
            viewDownPaymentMeasur.FormatConditions.Add(formatBalance);
        }

        /// <summary>
        /// Applies the company's SumDec decimal setting to PaidSum, looked up for the current
        /// company database. When SumDec is zero or null, the column is left as it is.
        /// </summary>
        private void FormatDonwPaymentPaidSum()
        {
            string compnayDb = Program.GetCompanyDb();
            AdministrationSbo administration = _administrationSboService.GetAdministrationSbo(compnayDb);

            if (administration.SumDec.IsZeroOrNull() == false)
            {
                viewDownPaymentMeasur.Columns[MeasurementDownPayment.FieldsName.PaidSum].ComoDecimal(administration.SumDec);
            }
        }

        /// <summary>
        /// Stops editing PaidSum on rows with no positive balance and shows an error in the status
        /// bar. In a read-only form mode, it also stops the Sel checkbox from being toggled.
        /// </summary>
        private void viewDownPaymentMeasur_ShowingEditor(object sender, CancelEventArgs e)
        {
            if (viewDownPaymentMeasur.FocusedColumn.Name == MeasurementDownPayment.FieldsName.PaidSum)
            {
                ContractDownPayment downPayment = viewDownPaymentMeasur.GetSelected<ContractDownPayment>();
                if (downPayment.Balance <= 0)
                {
                    e.Cancel = true;
                    SetTextOnStatusBar("Não há saldo".i18n(), BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Error);
                }
            }

            if (viewDownPaymentMeasur.FocusedColumn.Name == MeasurementDownPayment.FieldsName.Sel)
            {
                e.Cancel = Verify.IsFormReadOnly(_formMode);
            }
        }

        /// <summary>
        /// PostEditor commits the checkbox value to the row as soon as it changes. CellValueChanged
        /// then runs right away, not when focus leaves the cell.
        /// </summary>
        private void SetSelectColumnPostOnClick()
        {
            RepositoryItemCheckEdit check = new RepositoryItemCheckEdit();
            check.EditValueChanged += delegate (object sender, System.EventArgs e) { viewDownPaymentMeasur.PostEditor(); };
            grdDownPaymentMeasur.RepositoryItems.Add(check);
            viewDownPaymentMeasur.Columns[MeasurementDownPayment.FieldsName.Sel].ColumnEdit = check;
        }

        private void SetColorForNoPaidDocument()
        {
            StyleFormatCondition condition = new StyleFormatCondition();
            condition.Condition = FormatConditionEnum.Greater;

            condition.Column = viewDownPaymentMeasur.Columns["Balance"];
            condition.Appearance.BackColor = Color.LightGreen;
            condition.Appearance.Font = new Font(condition.Appearance.Font, FontStyle.Bold);
            condition.Value1 = true;
            condition.ApplyToRow = true;

            viewDownPaymentMeasur.FormatConditions.Add(condition);
        }

        /// <summary>
        /// Clearing DataSource first makes the grid bind again even when the same list instance is
        /// assigned once more.
        /// </summary>
        public void FillControls()
        {
            grdDownPaymentMeasur.DataSource = null;
            this.grdDownPaymentMeasur.DataSource = this._contractDownPayment;
            viewDownPaymentMeasur.SetColors();
            this.viewDownPaymentMeasur.BestFitColumns();
            this.viewDownPaymentMeasur.RefreshData();
        }

        /// <summary>
        /// Outside add or edit mode, nothing is written to the measurement. Otherwise the selected
        /// rows are turned into measurement rows and each is checked with AssertPaySum. An
        /// exception here stops cmdOk_Click before Close, so the form stays open.
        /// </summary>
        private void AttachDownPaysSelectedToMeasurement()
        {
            if (this.IsAddOrEdditMode() == false)
                return;

            List<ContractDownPayment> downPaySeleted = _contractDownPayment
                .Where(x => x.Sel)
                .ToList();

            List<MeasurementDownPayment> listDownMeasToAtach = MeasurementDownPayment
                .CreateAndFillMeasurementDownPayByContractDownPay(downPaySeleted);

            listDownMeasToAtach.ForEach(c => c.AssertPaySum());


            // In add mode the new list replaces MsrDownPayments; in other modes it is merged by
            // DocEntry.
            if (_formMode == BoFormMode.fm_ADD_MODE)
                this._measurement.MsrDownPayments = listDownMeasToAtach;
            else
                this.SetToUpdate(listDownMeasToAtach);
        }

        /// <summary>
        /// Matches by DocEntry. A new DocEntry is appended. An existing one gets the new PaidSum
        /// and is marked modified through SetModifyState. Existing rows not in the list are left as
        /// they are.
        /// </summary>
        private void SetToUpdate(List<MeasurementDownPayment> listToAtach)
        {
            listToAtach.ForEach(x =>
            {
                MeasurementDownPayment measPaymente = this._measurement.MsrDownPayments
                    .FirstOrDefault(c => c.DocEntry == x.DocEntry);

                if (measPaymente == null)
                    this._measurement.MsrDownPayments.Add(x);
                else
                {
                    measPaymente.PaidSum = x.PaidSum;
                    measPaymente.SetModifyState();
                }
            });
        }

        /// <summary>
        /// Close runs only if attaching succeeds; any failure is shown and the form stays open.
        /// </summary>
        private void cmdOk_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.AttachDownPaysSelectedToMeasurement();
                this.Close();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex, false);
            }
        }

        private void cmdClose_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Only add and edit count; any other mode, such as fm_OK_MODE, is treated as view-only
        /// here.
        /// </summary>
        private bool IsAddOrEdditMode()
        {
            return this._formMode == BoFormMode.fm_ADD_MODE ||
                       this._formMode == BoFormMode.fm_EDIT_MODE;
        }

        /// <summary>
        /// Any cell change switches the OK button to update mode. Editing PaidSum sets Sel from its
        /// sign: 250 selects the row, while 0 or -10 clears it. Toggling Sel, on or off, runs
        /// SuggestPaidSum. The total is always recalculated afterwards.
        /// </summary>
        private void viewDownPaymentMeasur_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                ContractDownPayment downPaySelected = viewDownPaymentMeasur.GetSelected<ContractDownPayment>();
                this.UpdateFormMode(this.cmdOk, BoFormMode.fm_UPDATE_MODE);
                this.SetTextButtonTranslation(this.cmdOk, BoFormMode.fm_UPDATE_MODE);

                if (e.Column.FieldName == MeasurementDownPayment.FieldsName.PaidSum)
                {
                    if (downPaySelected.PaidSum > 0)
                        downPaySelected.Sel = true;
                    else
                        downPaySelected.Sel = false;
                }

                if (e.Column.FieldName == MeasurementDownPayment.FieldsName.Sel)
                    SuggestPaidSum(downPaySelected);

                this.UpdateTotal();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Adds up PaidSum over selected rows only; with nothing selected the total is 0.
        /// </summary>
        private void UpdateTotal()
        {
            this.txtDownPayTotal.EditValue = this._contractDownPayment
                .Where(x => x.Sel)
                .Sum(x => x.PaidSum);
        }

        /// <summary>
        /// Opens the detail form without blocking, so this form stays usable.
        /// </summary>
        private void ShowBalanceForm(ContractDownPayment downPay)
        {
            ContractDownPayBalanceForm downPayBalanceForm = new ContractDownPayBalanceForm(downPay);
            downPayBalanceForm.Show();
        }

        private void linkedButtonDownPayBalance_Click(object sender, System.EventArgs e)
        {
            try
            {
                ContractDownPayment downPaySelected = viewDownPaymentMeasur.GetSelected<ContractDownPayment>();
                ShowBalanceForm(downPaySelected);
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex, false);
            }
        }

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.SelectAll();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Sets Sel only on rows whose IsPaid is true, to the box's current state; other rows keep
        /// their selection. Amounts and the total are then recalculated, and the grid is refreshed
        /// because these changes bypass the cell editors.
        /// </summary>
        private void SelectAll()
        {
            this._contractDownPayment.Where(x => x.IsPaid)
                .ToList()
                .ForEach(x => x.Sel = this.chkSelectAll.Checked);

            this.UpdatePaidSum();
            this.UpdateTotal();
            this.viewDownPaymentMeasur.RefreshData();
        }

        /// <summary>
        /// Runs SuggestPaidSum on every row that is selected after SelectAll.
        /// </summary>
        private void UpdatePaidSum()
        {
            _contractDownPayment
                .Where(x => x.Sel)
                .ToList()
                .ForEach(SuggestPaidSum);
        }

        /// <summary>
        /// Resets PaidSum to the balance, floored at zero, when it is not positive or is above a
        /// positive balance. Balance 500 with PaidSum 700 gives 500. Balance 500 with PaidSum 0
        /// gives 500. Balance 0 with PaidSum 100 is left at 100, because ExceedsAvailableBalance
        /// needs a positive balance.
        /// </summary>
        private static void SuggestPaidSum(ContractDownPayment downpay)
        {
            if (downpay.PaidSum <= 0 || ExceedsAvailableBalance(downpay))
                downpay.PaidSum = Math.Max(downpay.Balance, 0);
        }

        private static bool ExceedsAvailableBalance(ContractDownPayment downpay) =>
            downpay.Balance > 0 && downpay.PaidSum > downpay.Balance;

        /// <summary>
        /// Runs SetText on the form and on each captioned control.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();
            this.button1.SetText();
            this.chkSelectAll.SetText();
            this.staticText1.SetText();
            this.cmdOk.SetText();
        }

        /// <summary>
        /// Sets the button caption for OK, add and update modes; any other mode leaves the caption
        /// unchanged.
        /// </summary>
        private void SetTextButtonTranslation(Button pButton, BoFormMode pBoFormMode)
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
            }
        }

        /// <summary>
        /// Disposes the designer container when disposing is true, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls and attaches the handlers: cmdOk_Click for OK, cmdClose_Click for
        /// the cancel button, CellValueChanged for the grid and CheckedChanged for select-all.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmdOk = new Obberel.UI.Button();
            this.grdDownPaymentMeasur = new Obberel.UI.DataGrid();
            this.viewDownPaymentMeasur = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.txtDownPayTotal = new Obberel.UI.EditText();
            this.staticText1 = new Obberel.UI.StaticText();
            this.chkSelectAll = new Obberel.UI.CheckBox();
            this.button1 = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(this.grdDownPaymentMeasur)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewDownPaymentMeasur)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDownPayTotal.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(12, 294);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 21);
            this.cmdOk.TabIndex = 0;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // grdDownPaymentMeasur
            // 
            this.grdDownPaymentMeasur.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right);
            this.grdDownPaymentMeasur.DontSavePosition = false;
            this.grdDownPaymentMeasur.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.grdDownPaymentMeasur.Location = new System.Drawing.Point(12, 40);
            this.grdDownPaymentMeasur.MainView = this.viewDownPaymentMeasur;
            this.grdDownPaymentMeasur.Name = "grdDownPaymentMeasur";
            this.grdDownPaymentMeasur.Size = new System.Drawing.Size(734, 248);
            this.grdDownPaymentMeasur.TabIndex = 2;
            this.grdDownPaymentMeasur.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewDownPaymentMeasur});
            // 
            // viewDownPaymentMeasur
            // 
            this.viewDownPaymentMeasur.GridControl = this.grdDownPaymentMeasur;
            this.viewDownPaymentMeasur.Name = "viewDownPaymentMeasur";
            this.viewDownPaymentMeasur.OptionsDetail.EnableMasterViewMode = false;
            this.viewDownPaymentMeasur.OptionsView.ShowGroupPanel = false;
            this.viewDownPaymentMeasur.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.viewDownPaymentMeasur_CellValueChanged);
            // 
            // txtDownPayTotal
            // 
            this.txtDownPayTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDownPayTotal.DataSourceInformation = null;
            this.txtDownPayTotal.DataType = BoDataType.alphanumeric_17_2;
            this.txtDownPayTotal.Enabled = false;
            this.txtDownPayTotal.Location = new System.Drawing.Point(646, 298);
            this.txtDownPayTotal.Name = "txtDownPayTotal";
            this.txtDownPayTotal.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtDownPayTotal.Properties.Appearance.Options.UseFont = true;
            this.txtDownPayTotal.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDownPayTotal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtDownPayTotal.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtDownPayTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtDownPayTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtDownPayTotal.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtDownPayTotal.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtDownPayTotal.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtDownPayTotal.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtDownPayTotal.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtDownPayTotal.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtDownPayTotal.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtDownPayTotal.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtDownPayTotal.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtDownPayTotal.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtDownPayTotal.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtDownPayTotal.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtDownPayTotal.Properties.AutoHeight = false;
            this.txtDownPayTotal.Properties.DisplayFormat.FormatString = "n2";
            this.txtDownPayTotal.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtDownPayTotal.Properties.EditFormat.FormatString = "n2";
            this.txtDownPayTotal.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtDownPayTotal.Properties.Mask.EditMask = "n2";
            this.txtDownPayTotal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtDownPayTotal.Size = new System.Drawing.Size(100, 17);
            this.txtDownPayTotal.TabIndex = 3;
            // 
            // staticText1
            // 
            this.staticText1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.staticText1.LinkedTo = this.txtDownPayTotal;
            this.staticText1.Location = new System.Drawing.Point(517, 298);
            this.staticText1.Name = "staticText1";
            this.staticText1.Size = new System.Drawing.Size(129, 17);
            this.staticText1.TabIndex = 4;
            this.staticText1.Text = "Total de adiantamentos";
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.DataSourceInformation = null;
            this.chkSelectAll.Location = new System.Drawing.Point(12, 17);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(105, 17);
            this.chkSelectAll.TabIndex = 5;
            this.chkSelectAll.Text = "Selecionar todos";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.CheckedChanged += new System.EventHandler(this.chkSelectAll_CheckedChanged);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button1.Location = new System.Drawing.Point(93, 294);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 21);
            this.button1.TabIndex = 0;
            this.button1.Text = "Cancelar";
            this.button1.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // DownPaymentMeasurForm
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(758, 326);
            this.Controls.Add(this.chkSelectAll);
            this.Controls.Add(this.staticText1);
            this.Controls.Add(this.txtDownPayTotal);
            this.Controls.Add(this.grdDownPaymentMeasur);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.cmdOk);
            this.Name = "DownPaymentMeasurForm";
            this.Text = "Provisão de adiantamentos da medição";
            ((System.ComponentModel.ISupportInitialize)(this.grdDownPaymentMeasur)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewDownPaymentMeasur)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDownPayTotal.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
