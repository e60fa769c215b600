/*
 * Drives whole screens through their menu entries and checks, by reading the database, that codes
 * typed into header editors and grid cells were looked up and stored with their names. Each test
 * seeds what it needs, runs the screen inside AddOn.Instance.Click, and asserts after the screen
 * work has returned. Its rows are removed in a finally block, children before the rows their
 * subqueries select through. SetUp and TearDown add and remove the company every test types. The
 * helpers below reproduce user input, from leaving an editor to answering the dialogs a click
 * raises.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ContractOne.DI.CondominiumStatements;
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using ContractOne.DI.Undertakings;
using ContractOne.UI.CondominiumStatements;
using ContractOne.UI.Contracts;
using ContractOne.UI.Undertakings.Products.ExpenseApportionments.AccountDefinitions;
using ContractOne.UI.Undertakings.Products.ProductExpenses;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using NUnit.Framework;
using Obberel.DI;
using Obberel.DI.SqlDialects;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Codes typed into grid cells that have a look-up are looked up when the cell is left, as a header
    /// editor's are (the contract's lines and representatives, a customer additive's line, an account definition's
    /// sub-item), the company typed beside Empresa shows its name, and a name typed into a picker keyed on an integer
    /// Id opens the list (the key look-up ran LIKE on the integer column: 42883). A contract typed into an
    /// expense line's contract cell keeps its alternate number (the look-up's own name column, the customer's name, was
    /// written over the one its handler set).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class TypedLookUpCellTests
    {
        /// <summary>
        /// Company inserted before and deleted after each test; the tests type this id into their
        /// company editors.
        /// </summary>
        private const int CompanyId = 939391;
        private const string CompanyName = "Empresa digitada I39";
        /// <summary>
        /// 'LKP-' plus 8 hex digits of a new Guid, fixed for the fixture instance; contracts are
        /// found and cleaned up by this alternate number.
        /// </summary>
        private readonly string _alternate = "LKP-" + Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>
        /// Runs before each test so the company look-ups find CompanyName.
        /// </summary>
        [SetUp]
        public void AddCompany() => AddOn.Instance.OnUi(() => Execute(@"INSERT INTO ""IV_C1_CompanySource"" (""Id"", ""CompanyName"", ""BusinessPlaceId"") VALUES (" + Marker(0) + ", " + Marker(1) + ", 1)", CompanyId, CompanyName));

        [TearDown]
        public void RemoveCompany() => AddOn.Instance.OnUi(() => Execute(@"DELETE FROM ""IV_C1_CompanySource"" WHERE ""Id"" = " + Marker(0), CompanyId));

        [Test]
        public void A_contract_typed_by_codes_is_saved_released_and_given_an_additive_with_the_items_names()
        {
            // A sale classification that allows sales orders, created through the entity so its Id
            // can be typed in the header and removed in cleanup.
            var classification = AddOn.Instance.OnUi(() =>
            {
                var c = DBContractOne.CreateObject<Classification>();
                c.Name = "Itens digitados";
                c.TypeEnum = ClassificationTypeEnum.Sale;
                c.AllowInsertSalesOrderToDelivery = true;
                c.Add();
                return c.Id;
            });
            // Set inside the screen callback and asserted once Click has returned.
            string companyShown = null;
            try
            {
                var outcome = AddOn.Instance.Click(Entry(typeof(ContractManagerForm)), manager =>
                {
                    if (!(manager is ContractManagerForm)) return;
                    // Opens the new-contract form from the manager's nav bar and waits for it.
                    var form = Open<ContractForm>(() => Nav(manager, "navBarControlContract", "navBarItemContractNew"));
                    ((Obberel.UI.ComboBox)Find(form, "cboContractType")).Select(2);
                    Type(form, "txtCardCode", "C0001");
                    Type(form, "txtCompanyId", CompanyId);
                    // Read straight after typing the company id, so it holds what the id's look-up
                    // filled in.
                    companyShown = Find(form, "txtCompanyName").Text;
                    Type(form, "txtClassificationId", classification);
                    Type(form, "txtAlternateNumber", _alternate);
                    Type(form, "txtEndDate", DateTime.Today.AddMonths(12));
                    Type(form, "txtDateConclusion", DateTime.Today);
                    Type(form, "editTextGroupNum", 1);
                    var lines = View(form, "grdLine");
                    foreach (var item in new[] { "MAT001", "MAT002" })
                        TypeLine(lines, item, new Dictionary<string, object> { [ContractLine.FieldsName.MeasureUnitId] = "h", [ContractLine.FieldsName.WhsCode] = "01", [ContractLine.FieldsName.DueDateBase] = DateTime.Today.AddMonths(1) });
                    var representatives = View(form, "dataGridRepresentatives");
                    TypeNewRow(representatives, "CardCode", "F0002");
                    // The representative typed is marked as the main one.
                    representatives.SetRowCellValue(0, "Main", true);
                    Answering(() => ((IButtonControl)Find(form, "cmdOK")).PerformClick());
                    // A disposed form means OK saved and closed it.
                    Assert.That(form.IsDisposed, "the contract saved by OK");

                    var contracts = View(manager, "dataGridContract");
                    Nav(manager, "navBarControlContract", "navBarItemContractApproved");
                    // The saved contract is found in the approved list by its alternate number;
                    // Single throws if it is absent or listed twice.
                    contracts.FocusedRowHandle = Enumerable.Range(0, contracts.RowCount).Single(h => Equals(contracts.GetRowCellValue(h, "AlternateNumber"), _alternate));
                    // Activation and the sales request that follows each raise dialogs, answered
                    // with Yes or the first list row.
                    Answering(() => Nav(manager, "navBarControlContract", "navBarItemContractActivate"));
                    Answering(() => Nav(manager, "navBarControlContract", "navBarItemContractOpenRequestSales"));
                    var additive = Open<ContractAdditiveCustomerForm>(() => Nav(manager, "navBarControlContract", "navBarItemNewAdditive"));
                    TypeLine(View(additive, "dataGridLines"), "SRV002", new Dictionary<string, object> { [ContractLine.FieldsName.MeasurementById] = 1, ["DueDate"] = DateTime.Today.AddMonths(1) });
                    Answering(() => ((IButtonControl)Find(additive, "cmdOK")).PerformClick());
                    // Disposed if OK left it open, so the additive form does not outlive the
                    // callback.
                    if (!additive.IsDisposed) additive.Dispose();
                });

                // The contract's Id, found by its alternate number, keys every later query.
                var id = AddOn.Instance.OnUi(() => Scalar(@"SELECT ""Id"" FROM ""IV_C1_Contract"" WHERE ""AlternateNumber"" = " + Marker(0), _alternate));
                Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
                Assert.That(companyShown, Is.EqualTo(CompanyName), "the company typed beside Empresa");
                // Lines of the contract itself, not of an additive, in line order; their names
                // come from the item look-up.
                Assert.That(Names(@"SELECT l.""ItemName"" FROM ""IV_C1_ContractLine"" l WHERE l.""ContractId"" = " + Marker(0) + @" AND l.""ContractAdditiveId"" IS NULL ORDER BY l.""LineNum""", id),
                    Is.EqualTo(new[] { "Cimento 50kg", "Tinta branca 18L" }), "the lines typed by code");
                Assert.That(Names(@"SELECT ""CardName"" FROM ""IV_C1_ContractRepresentative"" WHERE ""ContractId"" = " + Marker(0), id), Is.EqualTo(new[] { "Servicos Delta ME" }), "the representative typed by code");
                // The released sales order's lines, joined through U_ContractId, must carry the
                // looked-up names and warehouse 01.
                Assert.That(Names(@"SELECT r.""Dscription"" || '/' || r.""WhsCode"" FROM ""RDR1"" r JOIN ""ORDR"" o ON o.""DocEntry"" = r.""DocEntry"" WHERE o.""U_ContractId"" = " + Marker(0) + @" ORDER BY r.""LineNum""", id),
                    Is.EqualTo(new[] { "Cimento 50kg/01", "Tinta branca 18L/01" }), "the released sales order");
                // The additive's line must carry the service name, warehouse 01 and the approved
                // status number.
                Assert.That(Names(@"SELECT l.""ItemName"" || '/' || l.""WhsCode"" || '/' || a.""StatusId"" FROM ""IV_C1_ContractAdditiveLine"" l JOIN ""IV_C1_ContractAdditive"" a ON a.""Id"" = l.""ContractAdditiveId"" WHERE a.""ContractId"" = " + Marker(0), id),
                    Is.EqualTo(new[] { "Aluguel de sala comercial/01/" + (int)ContractStatusEnum.Approved }), "the additive's line typed by code, approved");
            }
            finally
            {
                // RemoveContract runs even when no contract was saved, since the classification
                // exists either way.
                AddOn.Instance.OnUi(() => RemoveContract(classification));
            }
        }

        [Test]
        public void An_account_definitions_sub_item_typed_by_code_keeps_its_name()
        {
            try
            {
                var outcome = AddOn.Instance.Click(Entry(typeof(AccountDefinitionListForm)), list =>
                {
                    if (!(list is AccountDefinitionListForm)) return;
                    var form = Open<AccountDefinitionForm>(() => Nav(list, "navBarControl1", "navBarItemAddAccDef"));
                    Type(form, "txtCompanyId", CompanyId);
                    Type(form, "txtItemCode", "SRV001");
                    // New rows on the sub-item and account grids are typed by code; the assertion
                    // checks the sub-item's looked-up name.
                    TypeNewRow(View(form, "gridItem"), "ItemCode", "SRV002");
                    TypeNewRow(View(form, "gridItemLine"), "AcctCode", "4.01.01");
                    Answering(() => ((IButtonControl)Find(form, "cmdOk")).PerformClick());
                    if (!form.IsDisposed) form.Dispose();
                });
                Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
                Assert.That(Names(@"SELECT i.""ItemCode"" || '/' || i.""ItemName"" FROM ""IV_C1_AccountDefinitionItem"" i JOIN ""IV_C1_AccountDefinition"" d ON d.""Id"" = i.""AccountDefinitionId"" WHERE d.""CompanyId"" = " + Marker(0), CompanyId),
                    Is.EqualTo(new[] { "SRV002/Aluguel de sala comercial" }));
            }
            finally
            {
                AddOn.Instance.OnUi(() =>
                {
                    // Subquery texts nest into one another, and each statement passes CompanyId
                    // once for the Marker(0) they contain.
                    var definitions = @"(SELECT ""Id"" FROM ""IV_C1_AccountDefinition"" WHERE ""CompanyId"" = " + Marker(0) + ")";
                    var items = @"(SELECT ""Id"" FROM ""IV_C1_AccountDefinitionItem"" WHERE ""AccountDefinitionId"" IN " + definitions + ")";
                    foreach (var log in new[] { "", "Log" })
                    {
                        // In each pass, item lines go before items because they are selected
                        // through the items subquery, which reads the item table.
                        Execute($@"DELETE FROM ""IV_C1_AccountDefinitionItemLine{log}"" WHERE ""AccountDefinitionItemId"" IN " + items, CompanyId);
                        Execute($@"DELETE FROM ""IV_C1_AccountDefinitionItem{log}"" WHERE ""AccountDefinitionId"" IN " + definitions, CompanyId);
                    }
                    Execute(@"DELETE FROM ""IV_C1_AccountDefinitionLog"" WHERE ""CompanyId"" = " + Marker(0), CompanyId);
                    return Execute(@"DELETE FROM ""IV_C1_AccountDefinition"" WHERE ""CompanyId"" = " + Marker(0), CompanyId);
                });
            }
        }

        [Test]
        public void An_undertaking_is_found_by_its_name_typed_in_the_statements_picker()
        {
            // A code unique to the run, 'Z39' plus 5 hex digits; the undertaking's name repeats
            // it.
            var code = "Z39" + Guid.NewGuid().ToString("N").Substring(0, 5);
            var undertaking = AddOn.Instance.OnUi(() =>
            {
                var u = DBContractOne.CreateObject<Undertaking>();
                u.Code = code;
                u.Name = "Residencial " + code;
                u.StatusEnum = UndertakingStatusEnum.Available;
                u.Add();
                return u;
            });
            try
            {
                string shown = null;
                var outcome = AddOn.Instance.Click(Entry(typeof(CondominiumStatementListForm)), list =>
                {
                    if (!(list is CondominiumStatementListForm)) return;
                    var form = Open<CondominiumStatementForm>(() => Nav(list, "navBarControlSaleReport", "navBarItemAdd"));
                    // Typing the name makes the picker open its list, which is answered with the
                    // first row. The editor then shows the undertaking's Id, with the name beside
                    // it.
                    Answering(() => Type(form, "txtUndertaking", "Residencial " + code));
                    shown = Find(form, "txtUndertaking").Text + " " + Find(form, "txtUndertakingName").Text;
                    form.Dispose();
                });
                Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
                // An Id of 57 with code Z39ab12c must show '57 Residencial Z39ab12c'.
                Assert.That(shown, Is.EqualTo(undertaking.Id + " Residencial " + code));
            }
            finally
            {
                // The undertaking object created above removes its own row.
                AddOn.Instance.OnUi(() => { undertaking.Remove(); return true; });
            }
        }

        [Test]
        public void An_expense_lines_contracts_typed_by_code_keep_their_alternate_numbers()
        {
            // Item code built from the fixture's unique alternate number, so the item and the
            // contracts carry this run's code.
            var item = _alternate.Replace("T39", "T47");
            // Alternates with -A and -B suffixes, one per contract; each must end up on its own
            // expense line.
            var alternates = new[] { item + "-A", item + "-B" };
            var contracts = new[] { 947301, 947302 };
            AddOn.Instance.OnUi(() =>
            {
                Execute(@"INSERT INTO ""OITM"" (""ItemCode"", ""ItemName"", ""validFor"") VALUES (" + Marker(0) + ", " + Marker(1) + ", 'Y')", item, "Despesa " + item);
                // Two active contracts for different customers; each line must store its
                // contract's alternate number.
                foreach (var i in new[] { 0, 1 })
                    Execute(@"INSERT INTO ""IV_C1_Contract"" (""Id"", ""AlternateNumber"", ""CardCode"", ""CardName"", ""ContractStatusId"") VALUES (" + Marker(0) + ", " + Marker(1) + ", " + Marker(2) + ", " + Marker(3) + ", " + Marker(4) + ")",
                        contracts[i], alternates[i], i == 0 ? "C0001" : "C0002", i == 0 ? "Loja Alfa Ltda" : "Mercado Beta SA", (int)ContractStatusEnum.Active);
                return true;
            });
            try
            {
                var outcome = AddOn.Instance.Click(Entry(typeof(ProductExpenseListForm)), list =>
                {
                    if (!(list is ProductExpenseListForm)) return;
                    var form = Open<ProductExpenseForm>(() => Nav(list, "navBarControlExpense", "navBarItemAddExpense"));
                    Type(form, "txtItemCode", item);
                    var periods = View(form, "gridPeriod");
                    // AddDays(1 - Day) gives the month's first day, for example the 17th minus 16
                    // days. PeriodFinal adds a month and takes off a day, so 1 March gives 31
                    // March.
                    TypeNewRow(periods, "PeriodInitial", DateTime.Today.AddDays(1 - DateTime.Today.Day));
                    TypeCell(periods, 0, "PeriodFinal", DateTime.Today.AddDays(1 - DateTime.Today.Day).AddMonths(1).AddDays(-1));
                    var lines = View(form, "gridPeriodLine");
                    // The first line is typed contract first, then quantity; the second line is
                    // typed quantity first on the new row, then contract, so both orders are
                    // covered.
                    TypeNewRow(lines, "ContractId", contracts[0]);
                    TypeCell(lines, 0, "Quantity", 2m);
                    TypeNewRow(lines, "Quantity", 3m);
                    TypeCell(lines, 1, "ContractId", contracts[1]);
                    // Lets the second contract's look-up finish before OK.
                    Pump(300);
                    Answering(() => ((IButtonControl)Find(form, "cmdOk")).PerformClick());
                    if (!form.IsDisposed) form.Dispose();
                });
                Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
                // Ordered by line Id, that is, in insertion order, each line must carry its
                // contract and that contract's alternate number.
                Assert.That(Names(@"SELECT l.""ContractId"" || '/' || l.""ContractAlternateNumber"" FROM ""IV_C1_ProductExpensePeriodLine"" l JOIN ""IV_C1_ProductExpensePeriod"" p ON p.""Id"" = l.""ProductExpensePeriodId""
                    JOIN ""IV_C1_ProductExpense"" e ON e.""Id"" = p.""ProductExpenseId"" WHERE e.""ItemCode"" = " + Marker(0) + @" ORDER BY l.""Id""", item),
                    Is.EqualTo(new[] { contracts[0] + "/" + alternates[0], contracts[1] + "/" + alternates[1] }));
            }
            finally
            {
                AddOn.Instance.OnUi(() =>
                {
                    var expenses = @"(SELECT ""Id"" FROM ""IV_C1_ProductExpense"" WHERE ""ItemCode"" = " + Marker(0) + ")";
                    var periods = @"(SELECT ""Id"" FROM ""IV_C1_ProductExpensePeriod"" WHERE ""ProductExpenseId"" IN " + expenses + ")";
                    // Log tables come first: their rows are picked through the main tables' ids,
                    // which must still exist when those deletes run.
                    foreach (var log in new[] { "Log", "" })
                    {
                        Execute($@"DELETE FROM ""IV_C1_ProductExpensePeriodLine{log}"" WHERE ""ProductExpensePeriodId"" IN " + periods, item);
                        Execute($@"DELETE FROM ""IV_C1_ProductExpensePeriod{log}"" WHERE ""ProductExpenseId"" IN " + expenses, item);
                    }
                    Execute(@"DELETE FROM ""IV_C1_ProductExpenseLog"" WHERE ""ItemCode"" = " + Marker(0), item);
                    Execute(@"DELETE FROM ""IV_C1_ProductExpense"" WHERE ""ItemCode"" = " + Marker(0), item);
                    // Contracts and then the item go last, after the expense rows that refer to
                    // them.
                    foreach (var id in contracts)
                        Execute(@"DELETE FROM ""IV_C1_Contract"" WHERE ""Id"" = " + Marker(0), id);
                    return Execute(@"DELETE FROM ""OITM"" WHERE ""ItemCode"" = " + Marker(0), item);
                });
            }
        }

        /// <summary>
        /// Uid of the single menu entry whose Screen is the given form type.
        /// </summary>
        private static string Entry(System.Type screen) => AddOn.Instance.MenuEntries().Single(e => e.Screen == screen).Uid;

        private static T Open<T>(Action press) where T : System.Windows.Forms.Form
        {
            // Forms open before the click are recorded so the one returned is new; Single throws
            // if the click opened none, or several, of type T.
            var before = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().ToList();
            press();
            // Allows one second for the click's handlers to open the form.
            Pump(1000);
            return System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().OfType<T>().Single(f => !before.Contains(f));
        }

        /// <summary>
        /// Clicks the first link of the nav-bar item with that Name; an absent or repeated name
        /// throws.
        /// </summary>
        private static void Nav(Control form, string bar, string item) =>
            ((DevExpress.XtraNavBar.NavBarControl)Find(form, bar)).Items.Cast<DevExpress.XtraNavBar.NavBarItem>().Single(i => i.Name == item).Links.First().PerformClick();

        private static GridView View(Control form, string grid) => (GridView)((GridControl)Find(form, grid)).MainView;

        /// <summary>Types into a header editor and leaves it (its validation runs, as a choose-from-list's).</summary>
        private static void Type(Control form, string name, object value)
        {
            // The value is set directly and marked modified so validation treats it as typed. The
            // validating and validated handlers then run, in that order, as when focus leaves the
            // editor.
            var edit = (DevExpress.XtraEditors.BaseEdit)Find(form, name);
            edit.EditValue = value;
            edit.IsModified = true;
            // Called by reflection because these handlers are protected members of the control.
            Invoke(edit, "OnValidating", new System.ComponentModel.CancelEventArgs());
            Invoke(edit, "OnValidated", EventArgs.Empty);
            Pump(100);
        }

        /// <summary>A line typed by its item code on the new item row, 2 x 100, billed in one monthly instalment, usage 9.</summary>
        private static void TypeLine(GridView view, string item, Dictionary<string, object> more)
        {
            TypeNewRow(view, "ItemCode", item);
            // The typed line is the last row once TypeNewRow has added it.
            var row = view.RowCount - 1;
            // Defaults typed into every line. Concat keeps repeated keys, so a key also present in
            // more is typed twice, and more's value, typed last, is the one that stays.
            var cells = new Dictionary<string, object> { ["Quantity"] = 2m, ["PriceUnit"] = 100m, ["UsageId"] = 9, ["BillingType"] = 2, ["InstallmentsTotal"] = 1, ["RecurrenceType"] = 2 };
            foreach (var cell in cells.Concat(more))
                TypeCell(view, row, cell.Key, cell.Value);
        }

        /// <summary>A click on the grid's new-item row under the column, then typing into its editor and leaving it.</summary>
        private static void TypeNewRow(GridView view, string field, object value)
        {
            // The view's non-public Display field holds the DataGridView that shows it; its last
            // row is the new-item row, selected under the field's column.
            var display = (DataGridView)typeof(DevExpress.XtraGrid.Views.Base.ColumnView).GetField("Display", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
            display.CurrentCell = display[display.Columns[field].Index, display.RowCount - 1];
            // The editor is opened on that cell, given the value and closed, which commits the
            // value as leaving the cell does; a 300 ms pump follows.
            view.ShowEditor();
            view.ActiveEditor.EditValue = value;
            view.CloseEditor();
            Pump(300);
        }

        /// <summary>
        /// Runs the action answering its dialogs as a user does: Yes (or OK) to message boxes, the first row of a
        /// choose-from-list. The add-on's watcher (AddOn) closes every modal window unanswered: its timer (Mono keeps a
        /// thread's timers in its X11 queue) answers first.
        /// </summary>
        private static void Answering(Action press)
        {
            BeforeWatcher(() =>
            {
                // A modal holding a DataGridView with rows is taken as a choose-from-list: its
                // first row is selected and it closes with OK. Anything else goes to
                // AnswerMessageBox.
                var modal = Modal();
                var list = modal?.Controls.OfType<DataGridView>().FirstOrDefault();
                if (list != null && list.Rows.Count > 0) { list.Rows[0].Selected = true; modal.DialogResult = DialogResult.OK; }
                else AnswerMessageBox(modal);
                return true;
            }, () => { press(); Pump(500); });
        }

        private static void Invoke(object target, string method, object argument)
        {
            // Searches from the runtime type up through its bases with DeclaredOnly, so the most
            // derived declaration of the named method is invoked, once; if none is found, nothing
            // happens.
            for (var type = target.GetType(); type != null; type = type.BaseType)
            {
                var m = type.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (m != null) { m.Invoke(target, new[] { argument }); return; }
            }
        }

        /// <summary>The contract's rows (its additives', its sales order's and every table's that keeps a contract id) and the classification.</summary>
        private bool RemoveContract(int classification)
        {
            // Found by the fixture's alternate number; only a positive id leads to the contract's
            // rows being removed.
            var id = Scalar(@"SELECT ""Id"" FROM ""IV_C1_Contract"" WHERE ""AlternateNumber"" = " + Marker(0), _alternate);
            if (id > 0)
            {
                // Tables are listed from the TABLE_COLUMNS catalog for the company schema, so any
                // table with a ContractAdditiveId or ContractId column is cleared.
                var schema = Connection.Instance.ConnectionParameter.CompanyDb;
                var additives = @"(SELECT ""Id"" FROM ""IV_C1_ContractAdditive"" WHERE ""ContractId"" = " + Marker(0) + ")";
                // Additive-keyed rows go first: the additives subquery reads
                // IV_C1_ContractAdditive, which has a ContractId column and is emptied by the next
                // loop.
                foreach (var table in Rows("SELECT TABLE_NAME FROM TABLE_COLUMNS WHERE SCHEMA_NAME = " + Marker(0) + " AND COLUMN_NAME = 'ContractAdditiveId'", schema).Cast<string>())
                    Execute($@"DELETE FROM ""{table}"" WHERE ""ContractAdditiveId"" IN " + additives, id);
                foreach (var table in Rows("SELECT TABLE_NAME FROM TABLE_COLUMNS WHERE SCHEMA_NAME = " + Marker(0) + " AND COLUMN_NAME = 'ContractId'", schema).Cast<string>())
                    Execute($@"DELETE FROM ""{table}"" WHERE ""ContractId"" = " + Marker(0), id);
                // Sales order lines go before the headers, because the lines are chosen through
                // ORDR's U_ContractId.
                Execute(@"DELETE FROM ""RDR1"" WHERE ""DocEntry"" IN (SELECT ""DocEntry"" FROM ""ORDR"" WHERE ""U_ContractId"" = " + Marker(0) + ")", id);
                Execute(@"DELETE FROM ""ORDR"" WHERE ""U_ContractId"" = " + Marker(0), id);
                Execute(@"DELETE FROM ""IV_C1_ContractLog"" WHERE ""Id"" = " + Marker(0), id);
                Execute(@"DELETE FROM ""IV_C1_Contract"" WHERE ""Id"" = " + Marker(0), id);
            }
            // The classification's log and row are deleted whether or not a contract was found.
            Execute(@"DELETE FROM ""IV_C1_ClassificationLog"" WHERE ""Id"" = " + Marker(0), classification);
            return Execute(@"DELETE FROM ""IV_C1_Classification"" WHERE ""Id"" = " + Marker(0), classification);
        }

        /// <summary>
        /// Runs the query on the UI thread and turns each value into text with Convert.ToString,
        /// for comparison with string arrays.
        /// </summary>
        private static List<string> Names(string sql, params object[] values) => AddOn.Instance.OnUi(() => Rows(sql, values).Select(Convert.ToString).ToList());

    }
}
