/*
 * Shows a list of additional-expense commands in a grid with only code, name, percent, line total
 * and comments visible, percent at four decimals and total at six. The constructor sets the texts,
 * formats the columns from the command type through a new DBContractOne and binds the list it was
 * given. CreateAdditionalExpenseCommands returns that same list object, not a copy.
 */
using ContractOne.DI.Contracts.Measurements.MeasurementAdditionalExpenses;
using ContractOne.DI.Factory;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;

namespace ContractOne.UI.Measurements.PurchaseInvoices
{
    public partial class PurchaseInvoiceAdditionalExpenseForm : Obberel.UI.Form
    {
        /// <summary>
        /// Exposes the caller's list typed as read-only; the list object itself is the one given to
        /// the constructor.
        /// </summary>
        public IReadOnlyCollection<CreateMeasurementAdditionalExpenseCommand> CreateAdditionalExpenseCommands {
            get => _additionalExpenses;
        }
        private List<CreateMeasurementAdditionalExpenseCommand> _additionalExpenses;
        public PurchaseInvoiceAdditionalExpenseForm(List<CreateMeasurementAdditionalExpenseCommand> additionalExpenses)
        {
            InitializeComponent();
            _additionalExpenses = additionalExpenses;

            DBContractOne db = new DBContractOne();
            SetAllText();
            FormatGrid(db);
            FillGrid(additionalExpenses);
        }

        private void FormatGrid(DBContractOne db)
        {
            List<string> fieldsVisbles = [
                MeasurementAdditionalExpense.FieldsName.ExpnsCode,
                MeasurementAdditionalExpense.FieldsName.ExpnsName,
                MeasurementAdditionalExpense.FieldsName.Percent,
                MeasurementAdditionalExpense.FieldsName.LineTotal,
                MeasurementAdditionalExpense.FieldsName.Comments
            ];

            viewAdditiontalExpenses.FormatGrid<CreateMeasurementAdditionalExpenseCommand>(db);
            viewAdditiontalExpenses.SetVisbleOnly(fieldsVisbles);
            GridViewFormatHelper.FormatNumericColumn(viewAdditiontalExpenses, "n4", MeasurementAdditionalExpense.FieldsName.Percent);
            GridViewFormatHelper.FormatNumericColumn(viewAdditiontalExpenses, "n6", MeasurementAdditionalExpense.FieldsName.LineTotal);
        }

        private void FillGrid(List<CreateMeasurementAdditionalExpenseCommand> additionalExpenses)
        {
            // The grid is bound to the caller's list itself, the same list _additionalExpenses holds.
            gridAdditionalExpenses.DataSource = additionalExpenses;
            viewAdditiontalExpenses.BestFitColumns();
        }

        /// <summary>
        /// Only closes; no DialogResult is set here.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        public void SetAllText()
        {
            this.SetText();
            this.cmdOk.SetText();
        }
    }
}
