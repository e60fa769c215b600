/*
 * Shows the customer's guaranteed-minimum rows for one measurement line in a grid, with the line's
 * installment total below it. The constructor builds the controls, sets the texts, sets up the
 * grid columns and only then loads the data, so the columns exist before rows are bound and sized.
 * OK only closes the form with DialogResult.OK and does not write anything back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Contracts.Measurements.ViewModels;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;

namespace ContractOne.UI.Measurements
{
    public partial class MeasurementLineGuaranteedForm : Obberel.UI.Form, IFormLanguage
    {
        private MeasurementLine _measurementLine;

        /// <summary>
        /// measurementLine must not be null, because FillControls reads its Id and
        /// InstallmentDocTotal.
        /// </summary>
        public MeasurementLineGuaranteedForm(MeasurementLine measurementLine)
        {
            InitializeComponent();

            var dbContractOne = new DBContractOne();
            var lkHelper = new LinkedButtonHelper();

            _measurementLine = measurementLine;
            SetAllText();
            // This must run before FillControls so the visible-column list applies before the grid
            // gets its data.
            FormatGridGuaranteed(dbContractOne, lkHelper);
            FillControls();
        }

        private void FormatGridGuaranteed(DBContractOne db, LinkedButtonHelper lkHelper)
        {
            var fields = new List<string>()
            {
                MsrLineGuaranteedViewModel.FieldsName.MeasurementRefId,
                MsrLineGuaranteedViewModel.FieldsName.ItemCode,
                MsrLineGuaranteedViewModel.FieldsName.ItemName,
                MsrLineGuaranteedViewModel.FieldsName.MeasurementDiscount,
                MsrLineGuaranteedViewModel.FieldsName.MeasurementBaseValue,
                MsrLineGuaranteedViewModel.FieldsName.MeasurementBaseTotal,
                MsrLineGuaranteedViewModel.FieldsName.MeasurementValue,
                MsrLineGuaranteedViewModel.FieldsName.Sequence
            };

            viewGuaranteed.FormatGrid<MsrLineGuaranteedViewModel>(db);
            viewGuaranteed.SetVisbleOnly(fields);

            lkHelper.SetMeasurement(viewGuaranteed, MsrLineGuaranteedViewModel.FieldsName.MeasurementRefId);

            // The reference column that the link helper is attached to stays read-only.
            viewGuaranteed.SetReadOnlyColumns(new List<string>()
            {
                MsrLineGuaranteedViewModel.FieldsName.MeasurementRefId,
            });
        }

        private void FillControls()
        {
            var q = new MeasurementQuerys();

            // Only rows of the customer's guaranteed minimum (type Customer) for this measurement line are loaded.
            List<MsrLineGuaranteedViewModel> items = q.GetMsrLineGuaranteedViewModel(_measurementLine.Id, DI.Contracts.GuaranteedTypeEnum.Customer);

            gridGuaranteed.DataSource = items;
            // This runs after binding so the widths fit the loaded values, since the designer
            // turns ColumnAutoWidth off.
            viewGuaranteed.BestFitColumns();

            // The box is disabled in the designer, so this value is for display only.
            txtInstallmentTotal.EditValue = _measurementLine.InstallmentDocTotal;
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Setting DialogResult before Close lets a caller using ShowDialog see OK.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        public void SetAllText()
        {
            this.SetText();
            lbInstallmentTotal.SetText();
            cmdOk.SetText();
        }
    }
}
