/*
 * Seeds a provider contract with three invoiced measurements and their withholding rows, then
 * opens Retenção > Nova from the contract manager. It presses Listar and compares each listed
 * invoice, amount and account. RetentionScreen holds the fixed ids and amounts, the seeding and
 * removal of rows, and reflection helpers that reach the screens' private controls;
 * RetentionTickTests uses it too. AddRows must run before the screen opens, and RemoveRows runs in
 * finally whatever the outcome.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ContractOne.UI.Contracts;
using DevExpress.XtraGrid.Views.Grid;
using NUnit.Framework;
using Obberel.DI;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Retenção > Nova on a provider contract whose purchase invoices carry withholding rows: Listar shows each
    /// invoice's withholding with the row's account (PCH5's Account, which the retention list selects and groups by).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class RetentionListTests
    {
        [Test]
        public void Listar_shows_the_invoices_withholdings_with_their_account()
        {
            var entry = AddOn.Instance.MenuEntries().Single(e => e.Screen == typeof(ContractManagerForm));
            try
            {
                AddOn.Instance.OnUi(RetentionScreen.AddRows);
                string[] listed = null;
                var outcome = AddOn.Instance.Click(entry.Uid, manager =>
                {
                    if (!(manager is ContractManagerForm)) return;
                    var form = RetentionScreen.Open(manager);
                    try
                    {
                        RetentionScreen.Press(form, "cmdList");
                        var view = RetentionScreen.View(form);
                        listed = Enumerable.Range(0, view.RowCount)
                            .Select(h => $"{view.GetRowCellValue(h, "AbsEntry")} {Convert.ToDecimal(view.GetRowCellValue(h, "WTAmnt")):0.##} {view.GetRowCellValue(h, "Account")}").ToArray();
                    }
                    finally { form.Dispose(); }
                });
                Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
                // Invoice and amount are paired by index: Invoices[0]=953101 with Withheld[0]=50
                // gives "953101 50 2.01.01", because the 0.## format drops the decimals of 50.00.
                // EquivalentTo ignores the grid's row order.
                Assert.That(listed, Is.EquivalentTo(RetentionScreen.Invoices.Select((d, i) => $"{d} {RetentionScreen.Withheld[i]} 2.01.01")));
            }
            finally
            {
                AddOn.Instance.OnUi(RetentionScreen.RemoveRows);
            }
        }
    }

    /// <summary>
    /// The retention screen's rows and controls, shared by the retention tests: a provider contract (F0001, active) with three
    /// measurements invoiced (status 5), each purchase invoice with its guarantee withholding in PCH5 as the ERP holds it.
    /// </summary>
    internal static class RetentionScreen
    {
        /// <summary>
        /// The contract Id is also the key RemoveRows uses to find every row hung on the contract.
        /// </summary>
        internal const int Contract = 953101;
        internal const string Code = "RT53";
        internal static readonly int[] Invoices = { 953101, 953102, 953103 };
        /// <summary>
        /// Each invoice's withheld amount, by index. The taxable amount is 20 times it and the
        /// invoice total 19 times: for 50, the taxable amount is 1000, 5% of it is 50, and the
        /// total is 950.
        /// </summary>
        internal static readonly int[] Withheld = { 50, 100, 20 };
        /// <summary>
        /// Reaches public and non-public instance members, so Field and ClickCell can get at
        /// private fields and protected handlers.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        internal static bool AddRows()
        {
            // The withholding code has rate 5 and account 2.01.01, the account the list is
            // expected to show.
            Execute(@"INSERT INTO ""OWHT"" (""WTCode"", ""WTName"", ""Rate"", ""Category"", ""Account"") VALUES (" + Marker(0) + ", 'Retencao tecnica', 5, 'P', '2.01.01')", Code);
            Execute(@"INSERT INTO ""IV_C1_GuaranteeTax"" (""WtCode"", ""WtName"") VALUES (" + Marker(0) + ", 'Retencao tecnica')", Code);
            Execute(@"INSERT INTO ""IV_C1_Contract"" (""Id"", ""AlternateNumber"", ""ContractTypeId"", ""ContractStatusId"", ""CompanyId"", ""CardCode"", ""CardName"", ""GroupNum"", ""Currency"") VALUES ("
                + Marker(0) + ", 'Retencao 53', 1, 4, 1, 'F0001', 'Construtora Gama Ltda', 1, 'R$')", Contract);
            for (var i = 0; i < Invoices.Length; i++)
            {
                var (entry, withheld) = (Invoices[i], Withheld[i]);
                // Marker(0) is used twice, so DocEntry and DocNum both take the invoice number.
                Execute(@"INSERT INTO ""OPCH"" (""DocEntry"", ""DocNum"", ""ObjType"", ""DocDate"", ""CardCode"", ""CardName"", ""DocCur"", ""DocTotal"") VALUES ("
                    + Marker(0) + ", " + Marker(0) + ", '18', CURRENT_DATE, 'F0001', 'Construtora Gama Ltda', 'R$', " + Marker(1) + ")", entry, withheld * 19);
                // The PCH5 row's AbsEntry is the invoice. Its taxable amount is withheld*20 and
                // its withholding is withheld, as in 1000 and 50.
                Execute(@"INSERT INTO ""PCH5"" (""AbsEntry"", ""WTCode"", ""Rate"", ""TaxbleAmnt"", ""WTAmnt"", ""LineNum"", ""Account"") VALUES ("
                    + Marker(0) + ", " + Marker(1) + ", 5, " + Marker(2) + ", " + Marker(3) + ", 0, '2.01.01')", entry, Code, withheld * 20, withheld);
                // The measurement Id is the invoice number and is reused as DocEntry; that is why
                // RemoveRows deletes IV_C1_MeasurementTax by invoice number.
                Execute(@"INSERT INTO ""IV_C1_Measurement"" (""Id"", ""StatusId"", ""ContractId"", ""CompanyId"", ""CardCode"", ""CardName"", ""DocEntry"", ""DocTotal"") VALUES ("
                    + Marker(0) + ", 5, " + Marker(1) + ", 1, 'F0001', 'Construtora Gama Ltda', " + Marker(0) + ", " + Marker(2) + ")", entry, Contract, withheld * 20);
                Execute(@"INSERT INTO ""IV_C1_MeasurementTax"" (""MeasurementId"", ""WtCode"", ""WtName"", ""Rate"", ""TaxBase"", ""TaxSum"", ""DocEntry"") VALUES ("
                    + Marker(0) + ", " + Marker(1) + ", 'Retencao tecnica', 5, " + Marker(2) + ", " + Marker(3) + ", " + Marker(0) + ")", entry, Code, withheld * 20, withheld);
            }
            // Returns a value so the method group can be passed to AddOn.Instance.OnUi.
            return true;
        }

        /// <summary>The retentions made on the contract (their lines and approval rows), the contract's rows, the invoices and the withholding code.</summary>
        internal static bool RemoveRows()
        {
            var schema = Connection.Instance.ConnectionParameter.CompanyDb;
            // Lists every table in the company schema that has the given column, read from the
            // TABLE_COLUMNS catalog.
            string[] Tables(string column) => Rows("SELECT TABLE_NAME FROM TABLE_COLUMNS WHERE SCHEMA_NAME = " + Marker(0) + " AND COLUMN_NAME = " + Marker(1), schema, column).Cast<string>().ToArray();
            foreach (var payment in Rows(@"SELECT ""Id"" FROM ""IV_C1_ContractGuaranteePayment"" WHERE ""ContractId"" = " + Marker(0), Contract).Select(Convert.ToInt32))
                foreach (var table in Tables("ContractGuaranteePaymentId"))
                    Execute($@"DELETE FROM ""{table}"" WHERE ""ContractGuaranteePaymentId"" = " + Marker(0), payment);
            foreach (var entry in Invoices)
            {
                Execute(@"DELETE FROM ""IV_C1_MeasurementTax"" WHERE ""MeasurementId"" = " + Marker(0), entry);
                Execute(@"DELETE FROM ""PCH5"" WHERE ""AbsEntry"" = " + Marker(0), entry);
                Execute(@"DELETE FROM ""OPCH"" WHERE ""DocEntry"" = " + Marker(0), entry);
            }
            // Removes the contract's measurements, retention payments and any other table's rows
            // keyed by ContractId, before the contract row itself.
            foreach (var table in Tables("ContractId"))
                Execute($@"DELETE FROM ""{table}"" WHERE ""ContractId"" = " + Marker(0), Contract);
            Execute(@"DELETE FROM ""IV_C1_Contract"" WHERE ""Id"" = " + Marker(0), Contract);
            Execute(@"DELETE FROM ""IV_C1_GuaranteeTax"" WHERE ""WtCode"" = " + Marker(0), Code);
            Execute(@"DELETE FROM ""OWHT"" WHERE ""WTCode"" = " + Marker(0), Code);
            return true;
        }

        /// <summary>Contratos: all contracts listed, the contract's row clicked, Retenção > Nova.</summary>
        internal static ControlGuaranteeForm Open(Form manager)
        {
            // Lists all contracts so the seeded one is in the grid.
            Link(manager, "navBarItemContractAll");
            var contracts = (GridView)Field(manager, "gridViewContract");
            // Focusing the contract's row is what Nova acts on; Single throws if the contract is
            // not listed.
            contracts.FocusedRowHandle = Enumerable.Range(0, contracts.RowCount).Single(h => Convert.ToInt32(contracts.GetRowCellValue(h, "Id")) == Contract);
            // Lets the focus change be handled before the link is clicked.
            Pump(300);
            Link(manager, "navBarItemNewGuarantee");
            // Single over undisposed forms requires that the forms of earlier calls were disposed,
            // as both tests do.
            return Application.OpenForms.OfType<ControlGuaranteeForm>().Single(f => !f.IsDisposed);
        }

        internal static GridView View(Form form) => (GridView)Field(form, "viewGuaranteeList");

        internal static void Press(Form form, string button) { ((IButtonControl)Find(form, button)).PerformClick(); Pump(200); }

        /// <summary>A left click on a cell of the grid (scrolled to its row), as a user ticks a check box.</summary>
        internal static void ClickCell(GridView view, DataGridViewColumn column, int row)
        {
            // Reads the view's private "Display" DataGridView, which holds the cells actually
            // drawn.
            var display = (DataGridView)Field(view, "Display");
            // Scrolling first matters because GetCellDisplayRectangle gives an empty rectangle for
            // a row that is not shown.
            display.FirstDisplayedScrollingRowIndex = row;
            var r = display.GetCellDisplayRectangle(column.Index, row, false);
            // The click lands at the cell's centre: a rectangle at X=100 with Width=20 gives
            // x=110.
            var e = new MouseEventArgs(MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0);
            // Calls the protected handlers directly on the grid, in the order a real click raises
            // them: down, up, click.
            foreach (var m in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" }) typeof(Control).GetMethod(m, Any).Invoke(display, new object[] { e });
            Pump(100);
        }

        /// <summary>The grid's check box column that shows the view's column of that field (null: the row selection column).</summary>
        internal static DataGridViewColumn CheckColumn(GridView view, string field) =>
            ((DataGridView)Field(view, "Display")).Columns.OfType<DataGridViewCheckBoxColumn>().First(c => (c.Tag as DevExpress.XtraGrid.Columns.GridColumn)?.FieldName == field);

        /// <summary>
        /// Walks the base types because GetField does not return private fields declared on a base
        /// class; it returns null when no type has the field.
        /// </summary>
        internal static object Field(object o, string name)
        {
            for (var t = o.GetType(); t != null; t = t.BaseType)
                if (t.GetField(name, Any) is FieldInfo f) return f.GetValue(o);
            return null;
        }

        internal static void Link(Form form, string item)
        {
            // Finds the NavBarControl that holds an item of that name, then clicks the item's
            // first link.
            var nav = All(form).OfType<DevExpress.XtraNavBar.NavBarControl>().First(n => n.Items.Cast<DevExpress.XtraNavBar.NavBarItem>().Any(i => i.Name == item));
            nav.Items.Cast<DevExpress.XtraNavBar.NavBarItem>().Single(i => i.Name == item).Links.First().PerformClick();
            // The wait is longer here because a link may open a new screen.
            Pump(800);
        }
    }
}
