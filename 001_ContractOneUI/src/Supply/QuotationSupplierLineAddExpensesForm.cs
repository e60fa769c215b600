/*
 * Lets the user view and edit the additional expenses of one quotation supplier line in a grid.
 * The constructor builds the columns, adds a blank expense for each ERP expense type the line
 * lacks, binds the non-deleted expenses, and then locks the grid if the form mode is read-only.
 * Editing Percent recomputes the row's LineTotal from the line's price and quantity, and editing
 * LineTotal recomputes Percent. The grid edits the line's own expense objects, and OK marks new
 * expenses that fail validation as Deleted before closing with DialogResult.OK.
 */
namespace ContractOne.UI.Supply
{
    using System;
    using System.Linq;
    using System.Windows.Forms;

    using Obberel.UI;
    using Obberel.UI.Helpers.Extentions;
    using Obberel.Framework;
    using Obberel.DI.B1.AdditionalExpenses;

    using ContractOne.DI.Factory;
    using ContractOne.DI.Supply.Quotations;
    using ContractOne.Common.Verifications;


    public partial class QuotationSupplierLineAddExpensesForm : Obberel.UI.Form
    {
        /// <summary>
        /// Supplier line whose Expenses collection the grid binds to and changes in place.
        /// </summary>
        private QuotationSupplierLine _line;
        /// <summary>
        /// Mode passed by the caller; SetReadOnly checks it to decide whether the grid is editable.
        /// </summary>
        private BoFormMode _formMode;
        public QuotationSupplierLineAddExpensesForm(
            QuotationSupplierLine line,
            BoFormMode formMode)
        {
            InitializeComponent();

            _formMode = formMode;
            _line = line;

            // Columns are built and the data is bound before the read-only switch runs.
            FormatControls();
            SetReadOnly();
        }

        private void SetReadOnly()
        { 
            if (Verify.IsFormReadOnly(_formMode))
                this.additiontalExpensesView.SetAllEditable(false);
        }

        private void FormatControls()
        {
            this.additiontalExpensesView.Columns.AddVisible(
                QuotationSupplierLineAdditionalExpenses.FieldsName.ExpnsCode,
                QuotationSupplierLineAdditionalExpenses.FieldsDescription.ExpnsCode);

            this.additiontalExpensesView.Columns.AddVisible(
                QuotationSupplierLineAdditionalExpenses.FieldsName.ExpnsName,
                QuotationSupplierLineAdditionalExpenses.FieldsDescription.ExpnsName);

            this.additiontalExpensesView.Columns.AddVisible(
                QuotationSupplierLineAdditionalExpenses.FieldsName.Percent,
                QuotationSupplierLineAdditionalExpenses.FieldsDescription.Percent);

            this.additiontalExpensesView.Columns.AddVisible(
                QuotationSupplierLineAdditionalExpenses.FieldsName.LineTotal,
                QuotationSupplierLineAdditionalExpenses.FieldsDescription.LineTotal);

            this.additiontalExpensesView.Columns.AddVisible(
                QuotationSupplierLineAdditionalExpenses.FieldsName.Comments,
                QuotationSupplierLineAdditionalExpenses.FieldsDescription.Comments);

            // Code and name come from the ERP expense list, so only Percent, LineTotal and
            // Comments are left for the user to edit.
            this.additiontalExpensesView.Columns[QuotationSupplierLineAdditionalExpenses.FieldsName.ExpnsCode].OptionsColumn.AllowEdit = false;
            this.additiontalExpensesView.Columns[QuotationSupplierLineAdditionalExpenses.FieldsName.ExpnsName].OptionsColumn.AllowEdit = false;

            this.additiontalExpensesView.Columns[QuotationSupplierLineAdditionalExpenses.FieldsName.LineTotal].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            // Shows totals and percentages with two decimal places.
            this.additiontalExpensesView.Columns[QuotationSupplierLineAdditionalExpenses.FieldsName.LineTotal].DisplayFormat.FormatString = "n2";

            this.additiontalExpensesView.Columns[QuotationSupplierLineAdditionalExpenses.FieldsName.Percent].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.additiontalExpensesView.Columns[QuotationSupplierLineAdditionalExpenses.FieldsName.Percent].DisplayFormat.FormatString = "n2";

            this.additiontalExpensesView.SetColors();

            // Each row of the company database's expense type list supplies a code and a name for
            // a possible blank expense.
            var adapter = new AdditionalExpense(Program.GetCompanyDb());
            foreach (System.Data.DataRow item in adapter.GetData().Rows)
            {
                int expCode = item[QuotationSupplierLineAdditionalExpenses.FieldsName.ExpnsCode].To<int>();
                string expName = item[QuotationSupplierLineAdditionalExpenses.FieldsName.ExpnsName].ToString();

                // Adds one blank expense for each ERP expense type the line doesn't already carry,
                // so the grid lists every type. Expenses marked Deleted do not count as carried.
                if (!_line.Expenses.ToList().Exists(c => c.ExpnsCode == expCode && c.StateRecord != Obberel.DI.eState.Deleted))
                {
                    // New objects are created through the factory, so their StateRecord is what OK
                    // later tests for New.
                    var expense = DBContractOne.CreateObject<QuotationSupplierLineAdditionalExpenses>();
                    expense.ExpnsCode = expCode;
                    expense.ExpnsName = expName;

                    _line.Expenses.Add(expense);
                }
            }

            // Binds a filtered copy of the list, so Deleted expenses stay hidden, while each row
            // is still the same expense object held by _line.
            this.additionalExpensesGrid.DataSource = _line.Expenses.Where(c => c.StateRecord != Obberel.DI.eState.Deleted).ToList();
            this.additiontalExpensesView.BestFitColumns();
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (var item in _line.Expenses)
                {
                    // Only new expenses that fail IsValid are dropped; expenses already stored
                    // keep their state even when invalid.
                    if (!item.IsValid() && item.StateRecord == Obberel.DI.eState.New)
                        item.StateRecord = Obberel.DI.eState.Deleted;
                }

                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex) { ShowMessageError(ex, false); }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch (Exception ex) { ShowMessageError(ex, false); }
        }

        private void additiontalExpensesView_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            try
            {
                // The focused row is the expense whose cell was just changed.
                var currentLine = this.additiontalExpensesView.GetSelected<QuotationSupplierLineAdditionalExpenses>();
                if (e.Column.FieldName == QuotationSupplierLineAdditionalExpenses.FieldsName.Percent)
                {
                    // A line without a total cannot carry a percentage, so the error is shown
                    // through the catch below, and the typed percent stays unconverted.
                    if (_line.LineTotal == decimal.Zero)
                    { 
                        throw new Exception($"Não informado total da linha para item {_line.ItemName}");
                    }

                    // The percent applies to PriceUnit × Quantity; with price 50, quantity 4 and
                    // 10 percent, the total is 200 × 10 / 100 = 20.
                    currentLine.LineTotal = ((_line.PriceUnit * _line.Quantity) * e.Value.To<decimal>()) / 100;
                }
                else if (e.Column.FieldName == QuotationSupplierLineAdditionalExpenses.FieldsName.LineTotal)
                {
                    // A zero amount clears the percent; otherwise Percent is the row's new total
                    // as a share of the line total, so 20 of 200 gives 10.
                    if (e.Value.To<decimal>() == decimal.Zero)
                        currentLine.Percent = decimal.Zero;
                    else
                        currentLine.Percent = (currentLine.LineTotal * 100) / _line.LineTotal;
                }
            }
            catch (Exception ex) { ShowMessageError(ex, false); }
        }
    }
}
