using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using ContractOne.UI.Approvations;
using ContractOne.UI.Settings;
using ContractOne.UI.Undertakings.Products.ExpenseApportionments.AccountDefinitions;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// An account picked with the cell's button on the new item row of a sub-item's empty line grid is added
    /// (the grid refilled for the sub-item kept its current cell on the new row while the view had no focused row, so the
    /// click there told the view nothing and the pick wrote into no row).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class EmptyLineGridPickTests
    {
        private const int CompanyId = 951001;

        [SetUp]
        public void AddCompany() => AddOn.Instance.OnUi(() => Execute(@"INSERT INTO ""IV_C1_CompanySource"" (""Id"", ""CompanyName"", ""BusinessPlaceId"") VALUES (" + Marker(0) + ", 'Empresa I51', 1)", CompanyId));

        [TearDown]
        public void Remove() => AddOn.Instance.OnUi(() =>
        {
            var definitions = @"(SELECT ""Id"" FROM ""IV_C1_AccountDefinition"" WHERE ""CompanyId"" = " + Marker(0) + ")";
            var items = @"(SELECT ""Id"" FROM ""IV_C1_AccountDefinitionItem"" WHERE ""AccountDefinitionId"" IN " + definitions + ")";
            foreach (var log in new[] { "", "Log" })
            {
                Execute($@"DELETE FROM ""IV_C1_AccountDefinitionItemLine{log}"" WHERE ""AccountDefinitionItemId"" IN " + items, CompanyId);
                Execute($@"DELETE FROM ""IV_C1_AccountDefinitionItem{log}"" WHERE ""AccountDefinitionId"" IN " + definitions, CompanyId);
            }
            Execute(@"DELETE FROM ""IV_C1_AccountDefinitionLog"" WHERE ""CompanyId"" = " + Marker(0), CompanyId);
            Execute(@"DELETE FROM ""IV_C1_AccountDefinition"" WHERE ""CompanyId"" = " + Marker(0), CompanyId);
            return Execute(@"DELETE FROM ""IV_C1_CompanySource"" WHERE ""Id"" = " + Marker(0), CompanyId);
        });

        [Test]
        public void An_account_picked_on_the_new_row_of_an_empty_line_grid_is_saved()
        {
            var outcome = AddOn.Instance.Click(Entry(typeof(AccountDefinitionListForm)), list =>
            {
                if (!(list is AccountDefinitionListForm)) return;
                var form = Open<AccountDefinitionForm>(() => Nav(list, "navBarItemAddAccDef"));
                Type(form, "txtCompanyId", CompanyId);
                Type(form, "txtItemCode", "SRV001");
                var items = View(form, "gridItem");
                Screens.Click(items, items.RowCount, "ItemCode");
                items.ActiveEditor.EditValue = "SRV002";
                items.CloseEditor();
                Pump(300);
                var lines = View(form, "gridItemLine");
                Screens.Click(lines, lines.RowCount, "AcctCode");
                Screens.Answering("1.01.01", () => Screens.PressButton(lines));
                Screens.Answering(null, () => ((IButtonControl)Find(form, "cmdOk")).PerformClick());
                if (!form.IsDisposed) form.Dispose();
            });
            Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
            Assert.That(Names(@"SELECT i.""ItemCode"" || '/' || l.""AcctCode"" FROM ""IV_C1_AccountDefinitionItemLine"" l JOIN ""IV_C1_AccountDefinitionItem"" i ON i.""Id"" = l.""AccountDefinitionItemId""
                JOIN ""IV_C1_AccountDefinition"" d ON d.""Id"" = i.""AccountDefinitionId"" WHERE d.""CompanyId"" = " + Marker(0), CompanyId), Is.EqualTo(new[] { "SRV002/1.01.01" }));
        }
    }

    /// <summary>
    /// Configuração de Aprovações > Aprovador Substituto: a substitute is added on the grid's new item row
    /// (entering it raised NullReferenceException: the screen's ShowingEditor has no row there), its pattern chosen with
    /// the read-only pattern cell's button, and saved; the substitute typed by code keeps its name when the cell is left by a
    /// click (the screen leaves the row's substitute out of its look-up, and the typed code was looked up after it
    /// was posted).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class ApprovalSubstituteNewRowTests
    {
        private int _lastId;

        [SetUp]
        public void KeepLastId() => _lastId = AddOn.Instance.OnUi(() => Scalar(@"SELECT COALESCE(MAX(""Id""), 0) FROM ""IV_C1_ApprovalSubstitute"""));

        [TearDown]
        public void Remove() => AddOn.Instance.OnUi(() =>
        {
            var ids = @"(SELECT ""Id"" FROM ""IV_C1_ApprovalSubstitute"" WHERE ""Id"" > " + Marker(0) + ")";
            Execute(@"DELETE FROM ""IV_C1_ApprovalSubstitutePlaceLog"" WHERE ""ApprovalSubstituteId"" IN " + ids, _lastId);
            Execute(@"DELETE FROM ""IV_C1_ApprovalSubstitutePlace"" WHERE ""ApprovalSubstituteId"" IN " + ids, _lastId);
            Execute(@"DELETE FROM ""IV_C1_ApprovalSubstituteLog"" WHERE ""Id"" > " + Marker(0), _lastId);
            return Execute(@"DELETE FROM ""IV_C1_ApprovalSubstitute"" WHERE ""Id"" > " + Marker(0), _lastId);
        });

        [Test]
        public void A_substitute_typed_on_the_new_row_is_saved_with_its_pattern()
        {
            var outcome = AddOn.Instance.Click(Entry(typeof(ApprovalConfigurationForm)), form =>
            {
                if (!(form is ApprovalConfigurationForm)) return;
                var tabs = (DevExpress.XtraTab.XtraTabControl)Find(form, "tblApprovalConfiguration");
                tabs.SelectedTabPage = tabs.TabPages.Single(p => p.Name == "pageApprovalSubstitute");
                Pump(300);
                var view = View(form, "gridAppSubstPattern");
                var row = view.RowCount;
                Screens.Click(view, row, "UserApprovalCode");
                Screens.Answering("manager", () => Screens.PressButton(view));
                Screens.Click(view, row, "UserSubstituteCode");
                view.ActiveEditor.EditValue = "buyer";
                Screens.Click(view, row, "DateStart");
                Pump(300);
                Screens.Click(view, row, "Pattern");
                var places = Open<ApprovalPlaceSelectionForm>(() => Screens.PressButton(view));
                Screens.Click(View(places, "gridAppPlace"), 1, "__DX_Select");
                ((IButtonControl)Find(places, "cmdOk")).PerformClick();
                Pump(300);
                Screens.Answering(null, () => ((IButtonControl)Find(form, "cmdOk")).PerformClick());
            });
            Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
            Assert.That(Names(@"SELECT s.""UserApprovalCode"" || '/' || s.""UserApprovalName"" || '/' || s.""UserSubstituteCode"" || '/' || COALESCE(s.""UserSubstituteName"", '') || '/' || COUNT(p.""Id"")
                FROM ""IV_C1_ApprovalSubstitute"" s JOIN ""IV_C1_ApprovalSubstitutePlace"" p ON p.""ApprovalSubstituteId"" = s.""Id"" WHERE s.""Id"" > " + Marker(0) + @"
                GROUP BY s.""UserApprovalCode"", s.""UserApprovalName"", s.""UserSubstituteCode"", s.""UserSubstituteName""", _lastId), Is.EqualTo(new[] { "manager/Manager/buyer/Comprador/1" }));
        }

        /// <summary>A saved substitute removed with Del: the removal is refused and OK keeps it (the refused row
        /// was still marked removed and the form put in Edit, so OK deleted it).</summary>
        [Test]
        public void A_saved_substitute_removed_with_Del_is_kept_by_OK()
        {
            AddOn.Instance.OnUi(() => Execute(@"INSERT INTO ""IV_C1_ApprovalSubstitute"" (""UserApprovalCode"", ""UserApprovalName"", ""UserSubstituteCode"", ""UserSubstituteName"", ""DateStart"", ""DateEnd"", ""Active"")
                VALUES ('manager', 'Manager', 'buyer', 'Comprador', " + Marker(0) + ", " + Marker(1) + ", 1)", new DateTime(2026, 1, 1), new DateTime(2099, 12, 31)));
            var outcome = AddOn.Instance.Click(Entry(typeof(ApprovalConfigurationForm)), form =>
            {
                if (!(form is ApprovalConfigurationForm)) return;
                var tabs = (DevExpress.XtraTab.XtraTabControl)Find(form, "tblApprovalConfiguration");
                tabs.SelectedTabPage = tabs.TabPages.Single(p => p.Name == "pageApprovalSubstitute");
                Pump(300);
                var view = View(form, "gridAppSubstPattern");
                var row = Enumerable.Range(0, view.DataRowCount).Single(r => Convert.ToInt32(view.GetRowCellValue(r, "Id")) > _lastId);
                ClickCell(view, "UserApprovalCode", row, "click 1 sleep 0.5 key Delete");
                Screens.Answering(null, () => ((IButtonControl)Find(form, "cmdOk")).PerformClick());
            });
            Assert.That(Names(@"SELECT ""UserSubstituteCode"" FROM ""IV_C1_ApprovalSubstitute"" WHERE ""Id"" > " + Marker(0), _lastId), Is.EqualTo(new[] { "buyer" }), outcome.ToString());
        }
    }

    /// <summary>
    /// Classificações por Usuários: one click on the tick box of a user's row that is not focused ticks it, and
    /// only that (KeepSelection took the click for one elsewhere in the row and put the old selection back: the user was
    /// unticked and ticked again, a removal logged for nothing, or left unticked).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class ClassificationUserTickTests
    {
        private readonly List<int> _classifications = new List<int>();

        [SetUp]
        public void AddClassifications() => AddOn.Instance.OnUi(() =>
        {
            foreach (var type in new[] { ClassificationTypeEnum.Sale, ClassificationTypeEnum.Buy })
            {
                var c = DBContractOne.CreateObject<Classification>();
                c.Name = "I51 " + _classifications.Count;
                c.TypeEnum = type;
                c.Add();
                _classifications.Add(c.Id);
            }
            return true;
        });

        [TearDown]
        public void Remove() => AddOn.Instance.OnUi(() =>
        {
            foreach (var id in _classifications)
                foreach (var table in new[] { "IV_C1_ClassificationUserHist", "IV_C1_ClassificationUserLog", "IV_C1_ClassificationUser" })
                    Execute($@"DELETE FROM ""{table}"" WHERE ""ClassificationId"" = " + Marker(0), id);
            foreach (var id in _classifications)
            {
                Execute(@"DELETE FROM ""IV_C1_ClassificationLog"" WHERE ""Id"" = " + Marker(0), id);
                Execute(@"DELETE FROM ""IV_C1_Classification"" WHERE ""Id"" = " + Marker(0), id);
            }
            _classifications.Clear();
            return true;
        });

        [Test]
        public void One_click_ticks_a_user_not_focused_on_each_classification()
        {
            var outcome = AddOn.Instance.Click(Entry(typeof(ClassificationUserForm)), form =>
            {
                if (!(form is ClassificationUserForm)) return;
                var classes = View(form, "gridClassification");
                var users = View(form, "gridUsers");
                foreach (var (id, user) in _classifications.Zip(new[] { "buyer", "manager" }, (c, u) => (c, u)))
                {
                    Screens.Click(classes, Enumerable.Range(0, classes.RowCount).Single(h => Equals(classes.GetRowCellValue(h, "Id"), id)), "Name");
                    var row = Enumerable.Range(0, users.RowCount).Single(h => Equals(users.GetRowCellValue(h, "USER_CODE"), user));
                    if (users.FocusedRowHandle == row) Screens.Click(users, row == 0 ? 1 : 0, "U_NAME");
                    Screens.Click(users, row, "__DX_Select");
                }
                Screens.Answering(null, () => ((IButtonControl)Find(form, "cmdOk")).PerformClick());
            });
            Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
            var ids = "(" + Marker(0) + ", " + Marker(1) + ")";
            Assert.That(Names(@"SELECT ""ClassificationId"" || '/' || ""UserCode"" FROM ""IV_C1_ClassificationUser"" WHERE ""ClassificationId"" IN " + ids + @" ORDER BY ""ClassificationId""", _classifications[0], _classifications[1]),
                Is.EqualTo(new[] { _classifications[0] + "/buyer", _classifications[1] + "/manager" }));
            Assert.That(Names(@"SELECT ""UserCode"" FROM ""IV_C1_ClassificationUserLog"" WHERE ""WasDeletedLog"" = 1 AND ""ClassificationId"" IN " + ids, _classifications[0], _classifications[1]),
                Is.Empty, "a removal logged: the tick was undone and made again");
        }
    }

    /// <summary>What these tests do as a user: open a screen, click a cell, press its editor's button, answer dialogs.</summary>
    internal static class Screens
    {
        /// <summary>
        /// A left click on the cell as Mono's grid takes it: its form and the grid take the focus, then mouse down, click, mouse
        /// click, mouse up (the new item row is row RowCount).
        /// </summary>
        internal static void Click(GridView view, int row, string field)
        {
            var grid = Display(view);
            grid.FindForm()?.Activate();
            grid.Focus();
            var column = grid.Columns.Cast<DataGridViewColumn>().First(c => c.Name == field || c.Tag is DevExpress.XtraGrid.Columns.GridColumn g && g.FieldName == field);
            grid.FirstDisplayedScrollingColumnIndex = column.Frozen ? grid.FirstDisplayedScrollingColumnIndex : column.Index;
            var bounds = grid.GetCellDisplayRectangle(column.Index, row, false);
            var e = new MouseEventArgs(MouseButtons.Left, 1, bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2, 0);
            foreach (var (method, argument) in new (string, object)[] { ("OnMouseDown", e), ("OnClick", e), ("OnMouseClick", e), ("OnMouseUp", e) })
                Invoke(grid, method, argument);
            Pump(300);
        }

        /// <summary>Presses the first button of the cell's open editor (a look-up's, or the linked button where it is alone).</summary>
        internal static void PressButton(GridView view)
        {
            Assert.That(view.ActiveEditor, Is.InstanceOf<DevExpress.XtraEditors.ButtonEdit>(), "the cell's editor opened");
            var edit = (DevExpress.XtraEditors.ButtonEdit)view.ActiveEditor;
            edit.PerformClick(edit.Properties.Buttons[0]);
            Pump(300);
        }

        /// <summary>
        /// Runs the action answering its dialogs as a user does: a choose-from-list filtered by the text and its first row
        /// taken, Yes (or OK) to message boxes. The add-on's watcher (AddOn) closes every modal window unanswered: its timer
        /// (Mono keeps a thread's timers in its X11 queue) answers first.
        /// </summary>
        internal static void Answering(string filter, Action press) => BeforeWatcher(() =>
        {
            var modal = Modal();
            var list = modal?.Controls.OfType<DataGridView>().FirstOrDefault();
            if (list != null)
            {
                modal.Controls.OfType<TextBox>().First().Text = filter;
                if (list.Rows.Count > 0) { list.Rows[0].Selected = true; modal.DialogResult = DialogResult.OK; }
            }
            else AnswerMessageBox(modal);
            return true;
        }, () => { press(); Pump(500); });

        private static void Invoke(object target, string method, object argument)
        {
            for (var type = target.GetType(); type != null; type = type.BaseType)
            {
                var m = type.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (m != null) { m.Invoke(target, new[] { argument }); return; }
            }
        }
    }
}
