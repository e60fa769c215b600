/*
 * Shows the expense periods and quantities of one measurement line in a grid, with a total for
 * quantity, and closes as a dialog through OK. The grid is bound to the line's own Expenses list,
 * not to a copy. The constructor sets up the columns before it binds the data, and finally titles
 * the group box with the item's code and name.
 */
using ContractOne.UI.Helpers;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOne.UI.ExtentionsUI;

using LanguageExtension = ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.UI.Measurements
{
    public partial class MeasurementLineExpenseForm : Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// Holds the same list reference as line.Expenses.
        /// </summary>
        List<MeasurementLineExpense> _expenses;

        public MeasurementLineExpenseForm(MeasurementLine line)
        {
            InitializeComponent();
            SetAllText();
            var db = new DBContractOne();
            // Kept in a field because FillGrid binds this same list; it must be assigned before
            // FillGrid runs. A saved line's expenses are stored; the calculation's own list is kept only by a line not yet saved.
            if (line.Id != 0 && line.Expenses.Count == 0) line.FillExpenses();
            // Takes the reference after the FillExpenses check above. For example, a line with Id
            // 5 and no expenses loads them first, while a line with Id 0 binds whatever list it
            // already holds, even an empty one.
            _expenses = line.Expenses;
            FormatGrid(db);
            FillGrid();
            // Replaces the designer caption with one naming the item, filling {0} with the code
            // and {1} with the name.
            groupBox1.Text = LanguageExtension.i18n( "Despesa [{0}]-[{1}]", line.ItemCode, line.ItemName );
        }

        private void FormatGrid(DBContractOne db)
        {
            // Only period start, period end and quantity are shown, and quantity gets the summary.
            var visibleColumns = new List<string>()
            {
                MeasurementLineExpense.FieldsName.PeriodInitial,
                MeasurementLineExpense.FieldsName.PeriodFinal,
                MeasurementLineExpense.FieldsName.Quantity,
            };

            viewMsrLineExpense.FormatGrid<MeasurementLineExpense>(db);
            viewMsrLineExpense.SetVisbleOnly(visibleColumns);
            GridViewFormatHelper.SetSummary(viewMsrLineExpense, MeasurementLineExpense.FieldsName.Quantity);
        }

        private void FillGrid()
        {
            this.gridMsrLineExpense.DataSource = _expenses;
            viewMsrLineExpense.BestFitColumns();
        }

        /// <summary>
        /// Sets an OK result and closes without saving anything. Errors are reported through
        /// ShowMessageError.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        public void SetAllText()
        {
            this.SetText();
            this.cmdOk.SetText();
        }
    }
}
