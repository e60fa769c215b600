using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.Validations;
using ContractOne.DI.UnitMeasures;
using ContractOne.UI.Settings;
using ContractOne.UI.Settings.Validations;
using ContractOne.UI.Undertakings.Products.ProductExpressions;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using NUnit.Framework;
using ProductExpression = ContractOne.DI.Undertakings.Products.ProductExpressions.ProductExpression;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Grids used as a user uses them (issue 35): a detail view clicked is the grid's focused view, values picked from a
    /// cell's list stay (on the new item row too, and with the cell's editor open), a line typed after another is the
    /// focused one for the screen's add handler, and the key that opens a cell's editor is typed into it.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class GridEditingTests
    {
        [Test]
        public void User_validation_is_added_on_a_place_and_edited_from_the_place_detail()
        {
            const string name = "zzt validacao";
            var entry = AddOn.Instance.MenuEntries().Single(e => e.Screen == typeof(UserValidationsForm));
            AddOn.Instance.OnUi(() => { RemoveValidations(name); return true; });
            try
            {
                string added = null, edited = null;
                AddOn.Instance.Click(entry.Uid, form =>
                {
                    if (!(form is UserValidationsForm)) return;
                    var places = (GridView)form.Controls.Find("gridPlaces", true).OfType<GridControl>().Single().MainView;
                    var validations = (GridView)Field(form, "viewUserValidations");
                    ClickCell(places, 0, 0);
                    Validation(form, "Adicionar", name);
                    added = DBContractOne.GetAll<UserValidation>().FirstOrDefault(v => v.Name == name)?.Name;

                    ClickCell(places, -1, 0); // expands the place
                    ClickCell(validations, 0, Enumerable.Range(0, validations.RowCount).Single(h => (validations.GetRow(h) as UserValidation)?.Name == name));
                    Validation(form, "Editar", name + " 2");
                    edited = DBContractOne.GetAll<UserValidation>().FirstOrDefault(v => v.Name.StartsWith(name))?.Name;
                });
                Assert.That(added, Is.EqualTo(name));
                Assert.That(edited, Is.EqualTo(name + " 2"), "the validation clicked in the detail view is edited");
            }
            finally
            {
                AddOn.Instance.OnUi(() => { RemoveValidations(name); return true; });
            }
        }

        [Test]
        public void Product_expressions_picked_on_the_new_row_one_after_the_other_are_saved()
        {
            AddOn.Instance.OnUi(() => { RemoveExpressions(); AddCompany(); return true; });
            try
            {
                var entry = AddOn.Instance.MenuEntries().Single(e => e.Screen == typeof(ProductExpressionForm));
                var shown = "";
                AddOn.Instance.Click(entry.Uid, form =>
                {
                    if (!(form is ProductExpressionForm)) return;
                    var view = (GridView)Field(form, "viewProductExpression");
                    using (Answer("SRV001", "zzt empresa", "MAT001", "zzt empresa"))
                    {
                        foreach (var item in new[] { "SRV001", "MAT001" })
                        {
                            CellButton(view, GridControl.NewItemRowHandle, ProductExpression.FieldsName.ItemCode); // adds the line
                            var h = view.FocusedRowHandle;
                            CellButton(view, h, ProductExpression.FieldsName.CompanyName); // picked with the editor open
                            view.FocusedColumn = view.Columns[ProductExpression.FieldsName.Description];
                            view.ShowEditor();
                            view.ActiveEditor.EditValue = "zzt " + item;
                            view.CloseEditor();
                            Application.DoEvents();
                        }
                        shown = string.Join(";", Enumerable.Range(0, view.RowCount).Where(h => Convert.ToString(view.GetRowCellValue(h, ProductExpression.FieldsName.Description)).StartsWith("zzt ")).Select(h => $"{view.GetRowCellValue(h, ProductExpression.FieldsName.ItemCode)} {view.GetRowCellValue(h, ProductExpression.FieldsName.CompanyName)}"));
                        ((IButtonControl)form.Controls.Find("cmdOk", true).Single()).PerformClick();
                    }
                });
                var saved = AddOn.Instance.OnUi(() => DBContractOne.GetAll<ProductExpression>().Where(x => x.Description.StartsWith("zzt ")).OrderBy(x => x.Id).ToList());
                Assert.That(shown, Is.EqualTo("SRV001 zzt empresa;MAT001 zzt empresa"));
                Assert.That(saved.Select(x => $"{x.ItemCode} {x.CompanyId} {x.Description}"), Is.EqualTo(new[] { "SRV001 990 zzt SRV001", "MAT001 990 zzt MAT001" }));
                Assert.That(saved.All(x => x.SourceEnum == saved[0].SourceEnum && (int)x.SourceEnum != 0), "each line has the screen's place");
            }
            finally
            {
                AddOn.Instance.OnUi(() => { RemoveExpressions(); var c = DBContractOne.GetByKey<CompanySource>(990); if (c.Id == 990) c.Remove(); return true; });
            }
        }

        [Test]
        public void A_name_typed_after_Tab_keeps_its_first_character()
        {
            var entry = AddOn.Instance.MenuEntries().Single(e => e.Screen == typeof(UnitMeasureForm));
            string typed = null;
            AddOn.Instance.Click(entry.Uid, form =>
            {
                if (!(form is UnitMeasureForm)) return;
                var view = (GridView)form.Controls.OfType<GridControl>().Single().MainView;
                var display = (DataGridView)Field(view, "Display");
                form.Activate();
                view.FocusedRowHandle = 0;
                view.FocusedColumn = view.Columns[UnitMeasure.FieldsName.Symbol];
                display.Focus();
                Key(form, Keys.Tab);
                foreach (var c in "manager") Key(form, (Keys)char.ToUpper(c));
                typed = view.ActiveEditor?.Text;
                view.HideEditor();
            });
            Assert.That(typed, Is.EqualTo("manager"));
        }

        // ---- the screen's controls, as a user works them ----

        private static object Field(object o, string name)
        {
            for (var t = o.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) return f.GetValue(o);
            }
            return null;
        }

        /// <summary>A left click in a cell of the view (column -1: the row's indicator).</summary>
        private static void ClickCell(ColumnView view, int column, int row)
        {
            var display = (DataGridView)Field(view, "Display");
            var r = column < 0 ? display.GetRowDisplayRectangle(row, false) : display.GetCellDisplayRectangle(column, row, false);
            var e = new MouseEventArgs(MouseButtons.Left, 1, r.X + (column < 0 ? 6 : r.Width / 2), r.Y + r.Height / 2, 0);
            foreach (var m in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
                typeof(DataGridView).GetMethod(m, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(display, new object[] { e });
            Application.DoEvents();
        }

        /// <summary>Presses the add/edit button, types the validation's name and query in the screen it opens and saves.</summary>
        private static void Validation(Form form, string button, string name)
        {
            var add = form.Controls.Find("btnQueryAdd", true).Single();
            Assert.That(add.Text, Is.EqualTo(button));
            var before = Application.OpenForms.Cast<Form>().ToList();
            ((IButtonControl)add).PerformClick();
            Application.DoEvents();
            var edit = Application.OpenForms.Cast<Form>().Single(f => !before.Contains(f));
            edit.Controls.Find("txtUserValidationName", true).OfType<BaseEdit>().Single().EditValue = name;
            edit.Controls.Find("richEditQuery", true).Single().Text = "SELECT 0 AS \"Erro\", 'ok' AS \"Mensagem\" FROM DUMMY WHERE 1 = @documentId";
            ((IButtonControl)edit.Controls.Find("cmdOk", true).Single()).PerformClick();
            Application.DoEvents();
        }

        /// <summary>Opens the cell's editor and presses its button (the look-up's list).</summary>
        private static void CellButton(GridView view, int row, string field)
        {
            view.FocusedRowHandle = row;
            view.FocusedColumn = view.Columns[field];
            view.ShowEditor();
            var edit = (ButtonEdit)view.ActiveEditor;
            edit.PerformClick(edit.Properties.Buttons[0]);
            Application.DoEvents();
        }

        /// <summary>Chooses in each list that opens the row holding the next text, and answers Yes to the questions.</summary>
        private static IDisposable Answer(params string[] picks)
        {
            var next = 0;
            var guarded = new System.Collections.Generic.HashSet<Form>();
            var answered = new System.Collections.Generic.HashSet<Form>();
            var timer = new System.Windows.Forms.Timer { Interval = 10 };
            EventHandler answer = (s, e) =>
            {
                foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !answered.Contains(f)).ToList())
                {
                    var grid = All(f).OfType<DataGridView>().FirstOrDefault();
                    var yes = All(f).OfType<System.Windows.Forms.Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "Yes" || b.Text.Replace("&", "") == "Sim");
                    // a list or a question is kept open (the add-on's watcher closes windows) until it is answered here
                    if ((grid != null || yes != null) && guarded.Add(f)) f.FormClosing += (o, c) => c.Cancel = !answered.Contains(f);
                    var row = grid?.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => next < picks.Length && r.Cells.Cast<DataGridViewCell>().Any(c => Convert.ToString(c.Value) == picks[next]));
                    if (row != null) { next++; answered.Add(f); grid.ClearSelection(); row.Selected = true; grid.CurrentCell = row.Cells.Cast<DataGridViewCell>().First(c => c.Visible); f.DialogResult = DialogResult.OK; f.Close(); }
                    else if (yes != null) { answered.Add(f); yes.PerformClick(); }
                }
            };
            // answered before the message loop hands on its next message (the add-on's watcher closes any window it is given)
            var filter = new Filter(() => answer(null, EventArgs.Empty));
            Application.AddMessageFilter(filter);
            timer.Tick += answer;
            timer.Disposed += (s, e) => Application.RemoveMessageFilter(filter);
            timer.Start();
            return timer;
        }

        private sealed class Filter : IMessageFilter
        {
            private readonly Action _each;
            private bool _busy;
            public Filter(Action each) { _each = each; }
            public bool PreFilterMessage(ref Message m)
            {
                if (_busy) return false;
                _busy = true;
                try { _each(); } finally { _busy = false; }
                return false;
            }
        }

        /// <summary>A key as the keyboard gives it to the focused window (posted to the message loop, which makes its character).</summary>
        private static void Key(Form form, Keys key)
        {
            var focused = All(form).LastOrDefault(c => c.Focused && !All(c).Any(x => x.Focused));
            var xplat = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI");
            var post = xplat.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .First(m => m.Name == "PostMessage" && m.GetParameters().Length == 4 && m.GetParameters()[0].ParameterType == typeof(IntPtr));
            var msg = post.GetParameters()[1].ParameterType;
            foreach (var code in new[] { 0x100, 0x101 })
            {
                post.Invoke(null, new object[] { focused.Handle, Enum.ToObject(msg, code), (IntPtr)(int)key, (IntPtr)1 });
                for (var i = 0; i < 5; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
                focused = All(form).LastOrDefault(c => c.Focused && !All(c).Any(x => x.Focused)) ?? focused;
            }
        }

        private static System.Collections.Generic.IEnumerable<Control> All(Control root)
        {
            foreach (Control c in root.Controls) { yield return c; foreach (var d in All(c)) yield return d; }
        }

        // ---- rows of the test ----

        private static void RemoveValidations(string name)
        {
            foreach (var v in DBContractOne.GetAll<UserValidation>().Where(v => v.Name.StartsWith(name))) v.Remove();
        }

        private static void RemoveExpressions()
        {
            foreach (var x in DBContractOne.GetAll<ProductExpression>().Where(x => x.Description.StartsWith("zzt "))) x.Remove();
        }

        private static void AddCompany()
        {
            if (DBContractOne.GetByKey<CompanySource>(990).Id == 990) return;
            var company = DBContractOne.CreateObject<CompanySource>();
            company.Id = 990;
            company.CompanyDb = Obberel.DI.Connection.Instance.ConnectionParameter.CompanyDb;
            company.CompanyName = "zzt empresa";
            company.UserName = "manager";
            company.Password = "manager";
            company.BusinessPlaceId = 990;
            company.BusinessPlaceName = "zzt filial";
            company.StateRecord = Obberel.DI.eState.New;
            company.Save();
        }
    }
}
