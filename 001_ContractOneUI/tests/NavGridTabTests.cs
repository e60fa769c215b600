/*
 * Drives three screens the way a user does: it raises mouse events on the grid, nav bar and tab
 * controls through reflection and presses buttons, while a handler answers the modal boxes. Each
 * test first makes its own rows. These are a user field with a matching OUTB row, or a serial that
 * is received, delivered on a contract's order and returned. The screen is worked inside the Click
 * callback, which is called for each form the click opens, so it returns early on other forms and
 * captures values into locals that are asserted afterwards. Cleanup runs on the UI thread through
 * OnUi, in finally for the user field and right after the click for the serial.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ContractOne.DependencyInjection;
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Factory;
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.UserFieldsDoc;
using ContractOne.UI.Contracts.Patrimony;
using ContractOne.UI.DistributionInvestors.DistributionsCalculation;
using ContractOne.UI.Migration;
using DevExpress.XtraGrid.Views.Grid;
using NUnit.Framework;
using Obberel.DI;
using Obberel.DI.SqlDialects;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// The grid, nav bar and tab pages of the DevExpress replacement as users click them: a master row's
    /// expand button shown with the indicator hidden (Campos de Usuário's sections), a nav-bar link click that is the
    /// bar's MouseUp (the link menus placed from it), both pages of Consulta de Patrimônios reachable; Rastreabilidade finds a
    /// returned serial by its number, with its delivery, and shows each row's contract balance.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class NavGridTabTests
    {
        /// <summary>
        /// Covers every member kind, so reflection reaches private fields of the controls and of
        /// ToolStripManager and the protected On* methods of Control.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
        /// <summary>
        /// Company of the contract Returned makes; RemoveReturned deletes its IV_C1_CompanySource
        /// row by this id.
        /// </summary>
        private const int CompanyId = 947471;

        [Test]
        public void A_user_field_is_removed_from_its_section_opened_by_the_section_expand_button()
        {
            // A random six-character suffix keeps the field and its OUTB name unique, so a row
            // left from another run cannot make the Single lookups below throw.
            var name = "zzt" + Guid.NewGuid().ToString("N").Substring(0, 6);
            var entry = AddOn.Instance.MenuEntries().Single(e => e.Screen == typeof(UserFieldForm));
            string described = null;
            // AddField returns true, so the OUTB insert always runs after the field is made; both
            // markers take the same random name.
            AddOn.Instance.OnUi(() => AddField(name) && Execute(@"INSERT INTO ""OUTB"" (""TableName"", ""Descr"", ""ObjectType"") VALUES (" + Marker(0) + ", " + Marker(1) + ", 0)", name, name));
            try
            {
                var outcome = AddOn.Instance.Click(entry.Uid, form =>
                {
                    // Other forms opened by the click are left alone.
                    if (!(form is UserFieldForm)) return;
                    GridView docs = (GridView)Field(form, "gridViewDoc"), sections = (GridView)Field(form, "gridViewLine"), fields = (GridView)Field(form, "gridViewFields");
                    // Column -1 clicks each row's header, where the expand button is: first the
                    // document holding the contract's section, then that section, then the new
                    // field's row.
                    Click(docs, -1, Row(docs, r => ((UserFieldDocument)r).Lines.Any(l => l.DocTableName == "IV_C1_Contract")));
                    Click(sections, -1, Row(sections, r => ((UserFieldDocumentLine)r).DocTableName == "IV_C1_Contract"));
                    Click(fields, 0, Row(fields, r => ((UserFieldD)r).FieldName == name));
                    // The stored description is read before btnRemove, which deletes the field row
                    // it comes from.
                    AnsweringYes(() => ((IButtonControl)form.Controls.Find("btnAdd", true).Single()).PerformClick(), name + " editado");
                    described = DBContractOne.GetAll<UserFieldD>().Single(f => f.FieldName == name).FieldDescription;
                    AnsweringYes(() => ((IButtonControl)form.Controls.Find("btnRemove", true).Single()).PerformClick());
                });
                Assert.That(described, Is.EqualTo(name + " editado"), "the description typed on Atualizar is stored");
                Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
                // Columns lists every table of the company schema holding a U_ column of that
                // name; empty means the removal dropped it everywhere.
                Assert.That(AddOn.Instance.OnUi(() => Columns("U_" + name)), Is.Empty, "the field's columns are dropped");
            }
            finally
            {
                // Runs even when an assertion throws, removing any field row still present through
                // the same migration path and then the OUTB row.
                AddOn.Instance.OnUi(() => { foreach (var f in DBContractOne.GetAll<UserFieldD>().Where(f => f.FieldName == name)) new MigrationAddOn(f).RemoveUserFieldD(); return Execute(@"DELETE FROM ""OUTB"" WHERE ""TableName"" = " + Marker(0), name); });
            }
        }

        [Test]
        public void A_click_on_the_calculate_link_of_the_distribution_list_opens_its_menu()
        {
            var entry = AddOn.Instance.MenuEntries().Single(e => e.Screen == typeof(DistributionCalculationFormList));
            string[] menu = null;
            var outcome = AddOn.Instance.Click(entry.Uid, form =>
            {
                if (!(form is DistributionCalculationFormList)) return;
                // The group header is the Button whose Tag is the group; clicking it opens the
                // group before its link is searched, and DoEvents lets the posted messages run
                // first.
                var nav = form.Controls.Find("navBarControlDistCalc", true).OfType<DevExpress.XtraNavBar.NavBarControl>().Single();
                var group = nav.Groups.Cast<DevExpress.XtraNavBar.NavBarGroup>().Single(g => g.Name == "navBarGroupDistProcess");
                ((Button)All(nav).Single(c => c.Tag == group)).PerformClick();
                Application.DoEvents();
                var link = All(nav).Single(c => (c.Tag as DevExpress.XtraNavBar.NavBarItemLink)?.Item.Name == "navBarItemDistProcessCalculate");
                // The point, a third across and mid-height, lies inside the link, and the menu is
                // expected to open from the MouseUp in this sequence.
                Mouse(link, link.Width / 3, link.Height / 2, "OnMouseDown", "OnMouseUp", "OnMouseClick");
                // ToolStripManager keeps its strips as WeakReferences in a private static
                // 'toolstrips' list. The visible ContextMenuStrips there form the opened menu.
                // Every strip is closed afterwards so no menu stays open into later tests.
                var strips = (System.Collections.IEnumerable)typeof(ToolStripManager).GetField("toolstrips", Any).GetValue(null);
                menu = strips.Cast<WeakReference>().Select(w => w.Target).OfType<ContextMenuStrip>().Where(s => s.Visible)
                    .SelectMany(s => s.Items.Cast<ToolStripItem>().Select(i => i.Text)).ToArray();
                foreach (var s in strips.Cast<WeakReference>().Select(w => w.Target).OfType<ContextMenuStrip>()) s.Close();
            });
            Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
            Assert.That(menu, Does.Contain("Calcular"));
        }

        [Test]
        public void Both_asset_search_pages_are_chosen_by_their_tab_headers()
        {
            var entry = AddOn.Instance.MenuEntries().Single(e => e.Screen == typeof(SearchPatrimonyForm));
            var chosen = new System.Collections.Generic.List<string>();
            DataTable assets = null, movements = null;
            var serial = "NAV-" + Guid.NewGuid().ToString("N").Substring(0, 6);
            // The serial's documents exist before the screen opens, so both searches can find
            // them.
            var returned = AddOn.Instance.OnUi(() => Returned(serial));
            var outcome = AddOn.Instance.Click(entry.Uid, form =>
            {
                if (!(form is SearchPatrimonyForm)) return;
                var pages = (DevExpress.XtraTab.XtraTabControl)form.Controls.Find("tabControlPatrimony", true).Single();
                // The XtraTabControl hosts a WinForms TabControl whose GetTabRect gives each
                // header's rectangle to click.
                var tabs = pages.Controls.OfType<TabControl>().Single();
                // The first entry records the page selected on opening, expected to be
                // 'Rastreabilidade'.
                chosen.Add(pages.SelectedTabPage.Text);
                ((DevExpress.XtraEditors.BaseEdit)form.Controls.Find("txtSerial", true).Single()).EditValue = serial;
                foreach (var page in new[] { "Consulta de Patrimônio", "Rastreabilidade" })
                {
                    var index = tabs.TabPages.Cast<TabPage>().ToList().FindIndex(p => p.Text == page);
                    // A page with no header is skipped, which leaves the chosen list short and
                    // fails the equality check.
                    if (index < 0) continue;
                    var header = tabs.GetTabRect(index);
                    Mouse(tabs, header.X + header.Width / 2, header.Y + header.Height / 2, "OnMouseDown", "OnMouseUp");
                    chosen.Add(pages.SelectedTabPage.Text);
                    ((IButtonControl)form.Controls.Find("cmdList", true).Single()).PerformClick();
                }
                // 'as DataTable' yields null when the grid holds nothing or another source; the
                // assets check catches that.
                assets = ((DevExpress.XtraGrid.GridControl)form.Controls.Find("gridPatrimony", true).Single()).DataSource as DataTable;
                movements = ((DevExpress.XtraGrid.GridControl)form.Controls.Find("grdRastreability", true).Single()).DataSource as DataTable;
            });
            // Runs before the assertions, so their failure still removes the documents, serial and
            // contract.
            AddOn.Instance.OnUi(() => RemoveReturned(returned.documents, returned.contract, serial));
            Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
            Assert.That(chosen, Is.EqualTo(new[] { "Rastreabilidade", "Consulta de Patrimônio", "Rastreabilidade" }), "the designer's page first, then each page clicked");
            Assert.That(assets, Is.Not.Null, "Patrimônios' search ran from its page");
            // Each row reads 'serial delivery return status balance'. The delivery row has return
            // entry 0 and balance 3500, which '0.##' prints as '3500'. The return row has delivery
            // 0 and balance 0.
            Assert.That(movements?.Rows.Cast<DataRow>().Select(r => $"{r["DistNumber"]} {r["dlDocEntry"]} {r["dvDocEntry"]} {r["StatusStock"]} {r["Balance"]:0.##}"),
                Is.EquivalentTo(new[] { $"{serial} {returned.delivery} 0 Alocado 3500", $"{serial} 0 {returned.entry} Disponível 0" }), "Rastreabilidade lists the delivery, with its contract's balance, and the return");
        }

        // ---- the screens' controls, as a user works them ----

        private static object Field(object o, string name)
        {
            // Walks base types because GetField does not return private fields declared on a base
            // class. The most derived match wins, and null comes back when no type declares the
            // name.
            for (var t = o.GetType(); t != null; t = t.BaseType)
                if (t.GetField(name, Any) is FieldInfo f) return f.GetValue(o);
            return null;
        }

        /// <summary>
        /// Single throws unless exactly one row handle matches, so each click targets one row.
        /// </summary>
        private static int Row(GridView view, Func<object, bool> match) => Enumerable.Range(0, view.RowCount).Single(h => match(view.GetRow(h)));

        /// <summary>A left click in a cell of the view (column -1: the row's header, where its expand button is).</summary>
        private static void Click(GridView view, int column, int row)
        {
            // The GridView's private Display field is a DataGridView, which takes the clicks in
            // pixel coordinates.
            var display = (DataGridView)Field(view, "Display");
            var r = column < 0 ? display.GetRowDisplayRectangle(row, false) : display.GetCellDisplayRectangle(column, row, false);
            // For the row header the x is 6 pixels inside the row's left edge, where the expand
            // button is. For a cell it is the cell's centre.
            Mouse(display, r.X + (column < 0 ? 6 : r.Width / 2), r.Y + r.Height / 2, "OnMouseDown", "OnMouseUp", "OnMouseClick");
        }

        private static void Mouse(Control control, int x, int y, params string[] events)
        {
            var e = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
            // Each named protected method is invoked in the given order with the same arguments;
            // DoEvents then runs whatever their handlers posted.
            foreach (var m in events) typeof(Control).GetMethod(m, Any).Invoke(control, new object[] { e });
            Application.DoEvents();
        }

        /// <summary>
        /// Presses and answers Yes to the message boxes it raises: the add-on's watcher (AddOn), which closes every modal
        /// window, first presses their Yes while the press runs (its timer is found in Mono's X11 queue of the thread).
        /// </summary>
        private static void AnsweringYes(Action press, string description = null)
        {
            // The handler returns true on each run. It fills any modal creation form only when a
            // description is given, then presses Yes or Sim on open message boxes.
            BeforeWatcher(() =>
            {
                foreach (var edit in Application.OpenForms.OfType<UserFieldCreationForm>().Where(f => f.Modal && description != null).ToList())
                {
                    ((DevExpress.XtraEditors.BaseEdit)edit.Controls.Find("editTextDesc", true).Single()).EditValue = description;
                    // Pressed at most twice, stopping as soon as the form is no longer visible.
                    for (var i = 0; i < 2 && edit.Visible; i++) ((IButtonControl)edit.Controls.Find("btnAdd", true).Single()).PerformClick();
                }
                // Boxes are matched by a type name containing MessageBox. The & mnemonic is
                // trimmed, so '&Yes' and 'Sim' both match.
                foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.GetType().Name.Contains("MessageBox")).ToList())
                    All(box).OfType<Button>().FirstOrDefault(b => b.Text.TrimStart('&') == "Yes" || b.Text.TrimStart('&') == "Sim")?.PerformClick();
                return true;
            }, press);
        }

        // ---- rows of the tests ----

        /// <summary>A text field of the contract's header, made as Campos de Usuário's Adicionar makes it.</summary>
        private static bool AddField(string name)
        {
            // Single requires exactly one section for the contract's header table.
            var section = DBContractOne.GetAll<UserFieldDocumentLine>().Single(l => l.DocTableName == "IV_C1_Contract");
            var field = DBContractOne.CreateObject<UserFieldD>();
            field.SboTableName = section.DocTableName;
            field.UFDocLineId = section.Id;
            // Insert state, the section's line type and its document id cast to ApprovalPlaceEnum
            // are set before AddUserFieldD creates the field and its column.
            field.StateRecord = eState.Insert;
            field.DocumentLineType = section.TypeEnum;
            field.DocumentType = (ApprovalPlaceEnum)section.UserFieldDocId;
            field.FieldName = name;
            field.FieldDescription = name;
            field.Type = DbType.String;
            field.EditSize = 10;
            // No valid values, written as an empty list.
            field.ValidValues = "[]";
            new MigrationAddOn(field).AddUserFieldD();
            return true;
        }

        /// <summary>
        /// A serial as the ERP holds it: received into warehouse 01 (an asset warehouse) with a manufacturer's serial of its own,
        /// delivered on the order Liberar Entrega makes for a customer contract's line (balance 3,500) and returned.
        /// </summary>
        private static (int contract, int delivery, int entry, (string table, int type, int entry)[] documents) Returned(string serial)
        {
            // The serial doubles as the contract's tag; its one line has the 3500 balance the
            // Rastreabilidade check expects.
            var contract = AddMaterialContract(serial, CompanyId, 1, 3500m);
            contract.GetByKey();
            // The order made here is read back from the line-delivery table so the delivery can be
            // based on it.
            contract.InsertSalesOrder();
            var order = Scalar(@"SELECT ""SalesOrderId"" FROM ""IV_C1_ContractLineDelivery"" WHERE ""ContractId"" = " + Marker(0), contract.Id);

            var repository = new ContractOne.DI.Sbo.SboRepository();
            // Adds the document and turns the new key, which GetNewObjectKey returns as a string,
            // into an int.
            int Add(SAPbobsCOM.Documents document) { repository.Add(document); return Convert.ToInt32(repository.GetNewObjectKey()); }
            var receipt = repository.CreateDocument(SAPbobsCOM.BoObjectTypes.oInventoryGenEntry);
            receipt.Lines.ItemCode = "MAT001"; receipt.Lines.Quantity = 1; receipt.Lines.WarehouseCode = "01"; receipt.Lines.Price = 10;
            receipt.Lines.SerialNumbers.InternalSerialNumber = serial;
            var received = Add(receipt);
            // The manufacturer's serial is 'F' plus the serial from index 4, so 'NAV-1a2b3c' gets
            // 'F1a2b3c'.
            Execute(@"UPDATE ""OSRN"" SET ""MnfSerial"" = " + Marker(0) + @" WHERE ""DistNumber"" = " + Marker(1), "F" + serial.Substring(4), serial);
            var delivery = repository.CreateDocument(SAPbobsCOM.BoObjectTypes.oDeliveryNotes);
            delivery.CardCode = "C0001"; delivery.Lines.BaseType = 17; delivery.Lines.BaseEntry = order; delivery.Lines.BaseLine = 0;
            delivery.Lines.SerialNumbers.InternalSerialNumber = serial;
            var delivered = Add(delivery);
            var document = repository.CreateDocument(SAPbobsCOM.BoObjectTypes.oReturns);
            document.CardCode = "C0001"; document.Lines.ItemCode = "MAT001"; document.Lines.Quantity = 1; document.Lines.WarehouseCode = "01"; document.Lines.Price = 10;
            document.Lines.SerialNumbers.InternalSerialNumber = serial;
            var entry = Add(document);
            // The warehouse row takes the serial as its name, so RemoveReturned can delete it by
            // WhsName.
            Execute(@"INSERT INTO ""IV_C1_StockPatrimony"" (""WhsCode"", ""WhsName"") VALUES ('01', " + Marker(0) + ")", serial);
            // Each tuple gives a table stem, document type and entry; RemoveReturned deletes by
            // them, for example IGN1 and OIGN for the receipt.
            return (contract.Id, delivered, entry, new[] { ("IGN", 59, received), ("RDR", 17, order), ("DLN", 15, delivered), ("RDN", 16, entry) });
        }

        private static bool RemoveReturned((string table, int type, int entry)[] documents, int contract, string serial)
        {
            foreach (var (table, type, entry) in documents)
            {
                // ITL1 rows go first because their subquery finds them through the OITL rows
                // deleted next.
                Execute(@"DELETE FROM ""ITL1"" WHERE ""LogEntry"" IN (SELECT ""LogEntry"" FROM ""OITL"" WHERE ""DocType"" = " + Marker(0) + @" AND ""DocEntry"" = " + Marker(1) + ")", type, entry);
                Execute(@"DELETE FROM ""OITL"" WHERE ""DocType"" = " + Marker(0) + @" AND ""DocEntry"" = " + Marker(1), type, entry);
                foreach (var name in new[] { table + "1", "O" + table }) Execute($@"DELETE FROM ""{name}"" WHERE ""DocEntry"" = " + Marker(0), entry);
            }
            // OSRQ is cleared before OSRN because the subquery reaches the serial's SysNumber
            // through OSRN.
            Execute(@"DELETE FROM ""OSRQ"" WHERE ""SysNumber"" IN (SELECT ""SysNumber"" FROM ""OSRN"" WHERE ""ItemCode"" = 'MAT001' AND ""DistNumber"" = " + Marker(0) + @") AND ""ItemCode"" = 'MAT001'", serial);
            foreach (var (table, column) in new[] { ("OSRI", "IntrSerial"), ("OSRN", "DistNumber"), ("IV_C1_StockPatrimony", "WhsName") }) Execute($@"DELETE FROM ""{table}"" WHERE ""{column}"" = " + Marker(0), serial);
            foreach (var table in new[] { "IV_C1_ContractLineBalance", "IV_C1_ContractLineBalanceLog" })
                Execute($@"DELETE FROM ""{table}"" WHERE ""ContractLineId"" IN (SELECT ""Id"" FROM ""IV_C1_ContractLine"" WHERE ""ContractId"" = " + Marker(0) + ")", contract);
            // Every table of the company schema with a ContractId column is cleared for the
            // contract before the contract's own rows.
            foreach (var table in Rows("SELECT TABLE_NAME FROM TABLE_COLUMNS WHERE SCHEMA_NAME = " + Marker(0) + " AND COLUMN_NAME = 'ContractId'", Connection.Instance.ConnectionParameter.CompanyDb))
                Execute($@"DELETE FROM ""{table}"" WHERE ""ContractId"" = " + Marker(0), contract);
            foreach (var table in new[] { "IV_C1_ContractLog", "IV_C1_Contract" }) Execute($@"DELETE FROM ""{table}"" WHERE ""Id"" = " + Marker(0), contract);
            foreach (var table in new[] { "IV_C1_ClassificationLog", "IV_C1_Classification" }) Execute($@"DELETE FROM ""{table}"" WHERE ""Name"" = " + Marker(0), serial);
            // The last Execute's result is returned so OnUi has a value.
            return Execute(@"DELETE FROM ""IV_C1_CompanySource"" WHERE ""Id"" = " + Marker(0), CompanyId);
        }

        /// <summary>
        /// Both parameters are strings named p0 and p1, with dialect parameter names: the company
        /// schema and the column name.
        /// </summary>
        private static string[] Columns(string column) =>
            Connection.Instance.SqlServerQuery("SELECT TABLE_NAME FROM TABLE_COLUMNS WHERE SCHEMA_NAME = " + SqlDialectFactory.Generator.ParameterMarker(0) + " AND COLUMN_NAME = "
                + SqlDialectFactory.Generator.ParameterMarker(1), new[] { Connection.Instance.ConnectionParameter.CompanyDb, column }
                .Select((v, i) => new TableAdapterField("p" + i, null, DbType.String) { Value = v, ParameterName = SqlDialectFactory.Generator.ParameterName(i) }).ToList())
            .Rows.Cast<DataRow>().Select(r => Convert.ToString(r[0])).ToArray();
    }
}
