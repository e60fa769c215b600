/*
 * Drives screens with look-up grid cells through a user's clicks and checks what reaches the
 * database. Pick is the main step: Focus puts the view on the row and column, the cell's editor is
 * opened and one of its buttons pressed inside Answering, and focusing another column then leaves
 * the cell. Answering runs the press through BeforeWatcher so that its own handler answers the
 * modal window first: in a choose-from-list it marks the record with the wanted key and returns
 * OK, and any other window goes to AnswerMessageBox. SetUp adds a company and an item that the
 * tests use and TearDown removes them; rows a test adds itself are removed in its own finally
 * block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ContractOne.DI.Contracts;
using ContractOne.DI.Undertakings.Products.ExpenseApportionments.AccountDefinitions;
using ContractOne.UI.Settings;
using ContractOne.UI.Undertakings.Products.ExpenseApportionments.AccountDefinitions;
using ContractOne.UI.Undertakings.Products.ProductExpenses;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// A code picked with a grid cell's look-up button, whose AfterTryGetRecord handler sets the code on the row
    /// itself, stays when the cell is left (the cell's open editor kept its old text and wrote it back: tax partners went
    /// empty, an account definition's account went back); a pick the screen refuses leaves the row as it was, and on the new
    /// item row no line (it left an empty one, and OK refused it until removed by hand); the expense line's contract cell's look-up button opens only the list (its linked button's handler
    /// ran for it too and opened the contract). A sub-item typed on the new row of the empty grid and refused goes
    /// when a click leaves its cell (its going took the grid's current cell from the click: the add-on stopped), and the one
    /// typed next is saved.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class PickedLookUpCellTests
    {
        /// <summary>
        /// CompanyId + 1 is the other company, whose definition AddOtherMainItem adds and
        /// RemoveDefinitions removes.
        /// </summary>
        private const int CompanyId = 950501;
        /// <summary>
        /// The item the refused sub-item picks and typing use, because AddOtherMainItem makes it
        /// another company's main item; the expense test types it as its item.
        /// </summary>
        private const string ItemCode = "Z50ITEM";

        [SetUp]
        public void AddRows() => AddOn.Instance.OnUi(() =>
        {
            // This insert's result is dropped; only the item insert's result is returned from the
            // UI-thread call.
            Execute(@"INSERT INTO ""IV_C1_CompanySource"" (""Id"", ""CompanyName"", ""BusinessPlaceId"") VALUES (" + Marker(0) + ", 'Empresa I50', 1)", CompanyId);
            return Execute(@"INSERT INTO ""OITM"" (""ItemCode"", ""ItemName"", ""SellItem"", ""validFor"") VALUES (" + Marker(0) + ", 'Item I50', 'Y', 'Y')", ItemCode);
        });

        [TearDown]
        public void RemoveRows() => AddOn.Instance.OnUi(() =>
        {
            // The item and company rows are deleted one after the other, each whatever the other
            // returned.
            Execute(@"DELETE FROM ""OITM"" WHERE ""ItemCode"" = " + Marker(0), ItemCode);
            return Execute(@"DELETE FROM ""IV_C1_CompanySource"" WHERE ""Id"" = " + Marker(0), CompanyId);
        });

        [Test]
        public void Tax_partners_picked_with_the_cells_buttons_are_saved_with_their_codes_and_names()
        {
            AddOn.Instance.OnUi(() =>
            {
                // Two withholding codes with their rates, each with a tax code named after it with
                // a T appended, so the pair Z51 and Z51T go on the same row.
                foreach (var (code, rate) in new[] { ("Z51", 1.5m), ("Z52", 4.65m) })
                {
                    Execute(@"INSERT INTO ""OWHT"" (""WTCode"", ""WTName"", ""Rate"", ""Inactive"") VALUES (" + Marker(0) + ", " + Marker(1) + ", " + rate + ", 'N')", code, "Retido " + code);
                    Execute(@"INSERT INTO ""OSTC"" (""Code"", ""Name"", ""Rate"") VALUES (" + Marker(0) + ", " + Marker(1) + ", 10)", code + "T", "Imposto " + code);
                }
                return true;
            });
            try
            {
                // The callback returns at once for any form that is not the screen under test.
                var outcome = AddOn.Instance.Click(Entry(typeof(SettingTaxPartnerForm)), form =>
                {
                    // Selecting the company makes the rows added below belong to CompanyId, which
                    // the saved rows are filtered by.
                    if (!(form is SettingTaxPartnerForm)) return;
                    ((Obberel.UI.ComboBox)Find(form, "cboCompanySource")).Select(CompanyId);
                    var view = View(form, "grdPartner");
                    foreach (var (tax, partner) in new[] { ("Z51", "C0001"), ("Z52", "C0002") })
                    {
                        // The first pick is made on the new item row, which adds the row.
                        Pick(view, GridControl.NewItemRowHandle, "WtCode", "WTCode", tax);
                        // Pick ends by changing only the focused column, so the focused row is
                        // still the row just added, and the remaining cells are filled on its
                        // handle.
                        var row = view.FocusedRowHandle;
                        Pick(view, row, "CardCode", "CardCode", partner);
                        Pick(view, row, "TaxCode", "Code", tax + "T");
                        TypeCell(view, row, "CfopCode", "5933");
                    }
                    // OK pressed through Answering so any message box it raises is answered with
                    // Yes or OK.
                    Answering(() => ((IButtonControl)Find(form, "cmdOK")).PerformClick());
                });
                Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
                // The names in the expected rows come from the picked records, none of them typed,
                // so they show each cell's handler filled the row; rows are compared in WtCode
                // order.
                Assert.That(Names(@"SELECT ""WtCode"" || '/' || ""WtName"" || '/' || ""CardCode"" || '/' || ""CardName"" || '/' || ""TaxCode"" FROM ""IV_C1_SettingTaxPartner"" WHERE ""CompanySourceId"" = " + Marker(0) + @" ORDER BY ""WtCode""", CompanyId),
                    Is.EqualTo(new[] { "Z51/Retido Z51/C0001/Loja Alfa Ltda/Z51T", "Z52/Retido Z52/C0002/Mercado Beta SA/Z52T" }));
            }
            finally
            {
                // Removes the log rows before the settings rows, then the tax codes the test
                // inserted.
                AddOn.Instance.OnUi(() =>
                {
                    Execute(@"DELETE FROM ""IV_C1_SettingTaxPartnerLog"" WHERE ""CompanySourceId"" = " + Marker(0), CompanyId);
                    Execute(@"DELETE FROM ""IV_C1_SettingTaxPartner"" WHERE ""CompanySourceId"" = " + Marker(0), CompanyId);
                    Execute(@"DELETE FROM ""OSTC"" WHERE ""Code"" IN ('Z51T', 'Z52T')");
                    return Execute(@"DELETE FROM ""OWHT"" WHERE ""WTCode"" IN ('Z51', 'Z52')");
                });
            }
        }

        [Test]
        public void A_refused_sub_item_pick_leaves_its_row_and_an_account_picked_on_a_saved_line_is_kept()
        {
            // Inserted before the screen opens so that ItemCode is refused as a sub-item.
            AddOtherMainItem();
            // Collects the state of the rows after each refused pick, checked in one assertion
            // after the screen closes.
            var refused = new List<string>();
            try
            {
                var outcome = AddOn.Instance.Click(Entry(typeof(AccountDefinitionListForm)), list =>
                {
                    if (!(list is AccountDefinitionListForm)) return;
                    var form = NewDefinition(list);
                    var items = View(form, "gridItem");
                    // A refused pick on the new item row of the empty grid.
                    Pick(items, GridControl.NewItemRowHandle, "ItemCode", "ItemCode", ItemCode);
                    // Recorded as a line count; "0 lines" means the refused pick added no row.
                    refused.Add(items.RowCount + " lines");
                    Pick(items, GridControl.NewItemRowHandle, "ItemCode", "ItemCode", "SRV002");
                    Pick(View(form, "gridItemLine"), GridControl.NewItemRowHandle, "AcctCode", "AcctCode", "4.01.01");
                    Answering(() => ((IButtonControl)Find(form, "cmdOk")).PerformClick());
                    // OK may close the form; it is disposed here only when it is still open.
                    if (!form.IsDisposed) form.Dispose();

                    // The list is reloaded so the definition just saved appears and can be focused
                    // by its CompanyId; Single fails unless exactly one row matches.
                    Nav(list, "navBarItemReloadAccDef");
                    var definitions = View(list, "gridAccountDef");
                    definitions.FocusedRowHandle = Enumerable.Range(0, definitions.RowCount).Single(h => (definitions.GetRow(h) as AccountDefinition)?.CompanyId == CompanyId);
                    form = Open<AccountDefinitionForm>(() => Nav(list, "navBarItemEditAccDef"));
                    items = View(form, "gridItem");
                    // The saved line's account is changed from 4.01.01 to 3.01.01, which the last
                    // assertion expects to find saved.
                    Pick(View(form, "gridItemLine"), 0, "AcctCode", "AcctCode", "3.01.01");
                    // The refused pick on the saved row; Row then records its code and name,
                    // expected to be SRV002's unchanged.
                    Pick(items, 0, "ItemCode", "ItemCode", ItemCode);
                    refused.Add(Row(items, 0));
                    Answering(() => ((IButtonControl)Find(form, "cmdOk")).PerformClick());
                    if (!form.IsDisposed) form.Dispose();
                });
                Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
                // One entry for each refused pick: on the new row, then on the saved row.
                Assert.That(refused, Is.EqualTo(new[] { "0 lines", "SRV002/Aluguel de sala comercial" }), "the rows after the refused picks (new, saved)");
                // A single item with a single line: the first account was replaced by 3.01.01, not
                // added beside it.
                Assert.That(Names(@"SELECT i.""ItemCode"" || '/' || i.""ItemName"" || '/' || l.""AcctCode"" || '/' || l.""AcctName"" FROM ""IV_C1_AccountDefinitionItem"" i
                    JOIN ""IV_C1_AccountDefinition"" d ON d.""Id"" = i.""AccountDefinitionId"" JOIN ""IV_C1_AccountDefinitionItemLine"" l ON l.""AccountDefinitionItemId"" = i.""Id"" WHERE d.""CompanyId"" = " + Marker(0), CompanyId),
                    Is.EqualTo(new[] { "SRV002/Aluguel de sala comercial/3.01.01/Receita de alugueis" }));
            }
            finally
            {
                // Removes the definitions of both companies, including the one AddOtherMainItem
                // added.
                RemoveDefinitions();
            }
        }

        [Test]
        public void A_refused_sub_item_typed_on_the_empty_grid_goes_and_the_next_typed_is_saved()
        {
            AddOtherMainItem();
            try
            {
                var outcome = AddOn.Instance.Click(Entry(typeof(AccountDefinitionListForm)), list =>
                {
                    if (!(list is AccountDefinitionListForm)) return;
                    var form = NewDefinition(list);
                    var items = View(form, "gridItem");
                    foreach (var code in new[] { ItemCode, "SRV002" })
                    {
                        // Row RowCount is the new item row; it is read again on each pass, so the
                        // second code also goes on the new row.
                        Screens.Click(items, items.RowCount, "ItemCode");
                        // The code is set on the open editor instead of being picked from a list.
                        items.ActiveEditor.EditValue = code;
                        // A click on another cell of the new row leaves the ItemCode cell: the
                        // first code is refused there and its row goes, and the second is kept.
                        Screens.Click(items, items.RowCount, "ItemName");
                    }
                    Answering(() => ((IButtonControl)Find(form, "cmdOk")).PerformClick());
                    if (!form.IsDisposed) form.Dispose();
                });
                Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
                // Only SRV002 is saved, so the refused code left nothing behind.
                Assert.That(Names(@"SELECT i.""ItemCode"" || '/' || i.""ItemName"" FROM ""IV_C1_AccountDefinitionItem"" i
                    JOIN ""IV_C1_AccountDefinition"" d ON d.""Id"" = i.""AccountDefinitionId"" WHERE d.""CompanyId"" = " + Marker(0), CompanyId), Is.EqualTo(new[] { "SRV002/Aluguel de sala comercial" }));
            }
            finally
            {
                RemoveDefinitions();
            }
        }

        /// <summary>The test's sub-item made another company's definition's main item: as a sub-item it is refused.</summary>
        private static void AddOtherMainItem() =>
            AddOn.Instance.OnUi(() => Execute(@"INSERT INTO ""IV_C1_AccountDefinition"" (""CompanyId"", ""ItemCode"", ""ItemName"") VALUES (" + Marker(0) + ", " + Marker(1) + ", 'Item I50')", CompanyId + 1, ItemCode));

        /// <summary>A new definition of the test's company for SRV001, opened from the list.</summary>
        private static AccountDefinitionForm NewDefinition(Form list)
        {
            // The add link opens the definition form, which Open returns.
            var form = Open<AccountDefinitionForm>(() => Nav(list, "navBarItemAddAccDef"));
            // Company and main item are typed before any grid is used, so the sub-item checks run
            // against SRV001 of CompanyId.
            Type(form, "txtCompanyId", CompanyId);
            Type(form, "txtItemCode", "SRV001");
            return form;
        }

        /// <summary>
        /// Lines and items go before definitions, each from its table and then its Log table, for
        /// both CompanyId and CompanyId + 1.
        /// </summary>
        private static void RemoveDefinitions() => AddOn.Instance.OnUi(() =>
        {
            // Subqueries built as text and nested; each Execute binds markers 0 and 1 to the two
            // company ids.
            var definitions = @"(SELECT ""Id"" FROM ""IV_C1_AccountDefinition"" WHERE ""CompanyId"" IN (" + Marker(0) + ", " + Marker(1) + "))";
            var items = @"(SELECT ""Id"" FROM ""IV_C1_AccountDefinitionItem"" WHERE ""AccountDefinitionId"" IN " + definitions + ")";
            foreach (var log in new[] { "", "Log" })
            {
                Execute($@"DELETE FROM ""IV_C1_AccountDefinitionItemLine{log}"" WHERE ""AccountDefinitionItemId"" IN " + items, CompanyId, CompanyId + 1);
                Execute($@"DELETE FROM ""IV_C1_AccountDefinitionItem{log}"" WHERE ""AccountDefinitionId"" IN " + definitions, CompanyId, CompanyId + 1);
            }
            Execute(@"DELETE FROM ""IV_C1_AccountDefinitionLog"" WHERE ""CompanyId"" IN (" + Marker(0) + ", " + Marker(1) + ")", CompanyId, CompanyId + 1);
            return Execute(@"DELETE FROM ""IV_C1_AccountDefinition"" WHERE ""CompanyId"" IN (" + Marker(0) + ", " + Marker(1) + ")", CompanyId, CompanyId + 1);
        });

        [Test]
        public void The_expense_lines_contract_cell_opens_the_list_with_its_button_and_the_contract_with_its_link()
        {
            const int contract = 950503;
            // Inserted with ContractStatusEnum.Active and the two other values bound as markers.
            AddOn.Instance.OnUi(() => Execute(@"INSERT INTO ""IV_C1_Contract"" (""Id"", ""AlternateNumber"", ""CardCode"", ""CardName"", ""ContractStatusId"") VALUES (" + Marker(0) + ", 'T50-A', 'C0001', 'Loja Alfa Ltda', " + Marker(1) + ")",
                contract, (int)ContractStatusEnum.Active));
            var pressed = new List<string>();
            try
            {
                var outcome = AddOn.Instance.Click(Entry(typeof(ProductExpenseListForm)), list =>
                {
                    if (!(list is ProductExpenseListForm)) return;
                    var form = Open<ProductExpenseForm>(() => Nav(list, "navBarItemAddExpense"));
                    Type(form, "txtItemCode", ItemCode);
                    var periods = View(form, "gridPeriod");
                    // The period's dates are set through the editor directly instead of with Pick,
                    // which presses a button and expects a list.
                    Focus(periods, GridControl.NewItemRowHandle, "PeriodInitial");
                    periods.ShowEditor();
                    // The first day of the current month: on the 15th, AddDays(1 - 15) gives the
                    // 1st.
                    periods.ActiveEditor.EditValue = DateTime.Today.AddDays(1 - DateTime.Today.Day);
                    periods.CloseEditor();
                    // The last day of the same month: the 1st plus one month, minus one day, e.g.
                    // the 1st of March gives the 28th or 29th of February.
                    TypeCell(periods, 0, "PeriodFinal", DateTime.Today.AddDays(1 - DateTime.Today.Day).AddMonths(1).AddDays(-1));
                    var lines = View(form, "gridPeriodLine");
                    Pick(lines, GridControl.NewItemRowHandle, "ContractId", "Id", contract);
                    // false presses the look-up button, true the button captioned →.
                    foreach (var link in new[] { false, true })
                    {
                        // Open forms before the press, so those it opened can be told apart
                        // afterwards.
                        var before = Application.OpenForms.Cast<Form>().ToList();
                        var listed = Pick(lines, 0, "ContractId", "Id", contract, link);
                        var opened = Application.OpenForms.Cast<Form>().Where(f => !before.Contains(f)).ToList();
                        // Each entry records which button was pressed, whether the list opened and
                        // the type names of the screens opened, e.g. "→: list False, screens
                        // ContractForm".
                        pressed.Add((link ? "→" : "…") + ": list " + listed + ", screens " + string.Join(",", opened.Select(f => f.GetType().Name)));
                        // The opened screens are disposed so the next press starts with the same
                        // forms open.
                        opened.ForEach(f => f.Dispose());
                    }
                    form.Dispose();
                });
                Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
                // The look-up button opens the list and no screen; the linked button opens only
                // the contract's screen.
                Assert.That(pressed, Is.EqualTo(new[] { "…: list True, screens ", "→: list False, screens ContractForm" }));
            }
            finally
            {
                AddOn.Instance.OnUi(() => Execute(@"DELETE FROM ""IV_C1_Contract"" WHERE ""Id"" = " + Marker(0), contract));
            }
        }

        /// <summary>
        /// The row's code and name joined with a slash, e.g. "SRV002/Aluguel de sala comercial".
        /// </summary>
        private static string Row(GridView view, int row) => view.GetRowCellValue(row, "ItemCode") + "/" + view.GetRowCellValue(row, "ItemName");

        /// <summary>A click on the row's cell (the new item row's: on the grid's last row).</summary>
        internal static void Focus(GridView view, int row, string field)
        {
            // The new item row has no row handle in the display grid, so its current cell is moved
            // to the grid's last row, where the new item row is shown.
            if (row == GridControl.NewItemRowHandle)
            {
                var display = Display(view);
                display.CurrentCell = display[display.Columns[field].Index, display.RowCount - 1];
            }
            // The view's focused row and column are set after the display grid's current cell, so
            // both point at the same cell.
            view.FocusedRowHandle = row;
            view.FocusedColumn = view.Columns.ColumnByFieldName(field);
        }

        /// <summary>
        /// A click on the row's cell and on its look-up button (or its linked button), the record whose key is the value
        /// chosen in the list that opens and OK; then a click on another cell of the row, leaving the cell. Tells whether
        /// the list opened.
        /// </summary>
        internal static bool Pick(GridView view, int row, string field, string key, object value, bool link = false)
        {
            Focus(view, row, field);
            // The cast below throws if the cell's editor is not a ButtonEdit.
            view.ShowEditor();
            var edit = (ButtonEdit)view.ActiveEditor;
            var listed = false;
            // With link set, the first button captioned → is pressed; otherwise the first button
            // with any other caption.
            Answering(() => edit.PerformClick(edit.Properties.Buttons.Cast<DevExpress.XtraEditors.Controls.EditorButton>().First(b => (b.Caption == "→") == link)), list =>
            {
                listed = true;
                // Convert.ToString on both sides lets an int value match the key column, whatever
                // type it has; ClearSelection leaves the matching row as the only one marked, and
                // First throws when no row matches.
                var grid = All(list).OfType<DataGridView>().First();
                grid.ClearSelection();
                grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(((DataRowView)r.DataBoundItem)[key]) == Convert.ToString(value)).Selected = true;
            });
            // Focusing the first visible column of another field leaves the cell, as a click
            // elsewhere on the row would.
            view.FocusedColumn = view.VisibleColumns.First(c => c.FieldName != field);
            Pump(100);
            // listed stays false when no choose-from-list opened, as for the linked button.
            return listed;
        }

        /// <summary>
        /// Runs the action answering its dialogs as a user does: in a choose-from-list what choose marks, then OK; Yes (or
        /// OK) to message boxes. The add-on's watcher (AddOn) closes every modal window unanswered: its timer (Mono keeps a
        /// thread's timers in its X11 queue) answers first.
        /// </summary>
        internal static void Answering(Action press, Action<Form> choose = null) => BeforeWatcher(() =>
        {
            var modal = Modal();
            // The choose action runs only on a ChooseFromListForm; any other window, or a list
            // when choose is null, goes to AnswerMessageBox.
            if (modal?.GetType().Name == "ChooseFromListForm" && choose != null) { choose(modal); modal.DialogResult = DialogResult.OK; }
            else AnswerMessageBox(modal);
            return true;
        }, () => { press(); Pump(300); });
    }
}
