/*
 * Drives grids the way a user does and checks the outcome. Clicks are replayed through the display
 * grid's protected mouse handlers, keys are posted to the message loop so it makes their
 * characters, and values are typed through each cell's editor. One test adds a user validation on
 * a place and edits it from the place's detail view, one types two product expression lines in a
 * row, and one checks that typing after Tab keeps the first letter. Field reads private fields by
 * reflection, ClickCell and Key act as the mouse and keyboard, and Validation fills the dialog
 * that the add/edit button opens. Each test first removes its own rows by name prefix.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ContractOne.DI.Factory;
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
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Grids used as a user uses them: a detail view clicked is the grid's focused view, a line typed in the new
    /// item row after another is a new line, the focused one for the screen's add handler, and the key that opens a cell's
    /// editor is typed into it.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class GridEditingTests
    {
        [Test]
        public void User_validation_is_added_on_a_place_and_edited_from_the_place_detail()
        {
            const string name = "zzt validacao";
            var entry = AddOn.Instance.MenuEntries().Single(e => e.Screen == typeof(UserValidationsForm));
            // Removes validations left by an earlier run before adding, so Single and
            // FirstOrDefault see only this run's row.
            AddOn.Instance.OnUi(() => { RemoveValidations(name); return true; });
            try
            {
                string added = null, edited = null;
                AddOn.Instance.Click(entry.Uid, form =>
                {
                    if (!(form is UserValidationsForm)) return;
                    var places = (GridView)form.Controls.Find("gridPlaces", true).OfType<GridControl>().Single().MainView;
                    // The detail view is not reachable through the form's controls, so it is taken
                    // from the form's field.
                    var validations = (GridView)Field(form, "viewUserValidations");
                    // ClickCell takes the column and then the row: this click lands on the first
                    // place's first cell and focuses that place.
                    ClickCell(places, 0, 0);
                    Validation(form, "Adicionar", name);
                    // Null if the dialog did not save, which fails the assertion with the missing
                    // name.
                    added = DBContractOne.GetAll<UserValidation>().FirstOrDefault(v => v.Name == name)?.Name;

                    ClickCell(places, -1, 0); // expands the place
                    // Clicks the first cell of the detail row that holds the new validation;
                    // Single throws if it is missing or listed twice.
                    ClickCell(validations, 0, Enumerable.Range(0, validations.RowCount).Single(h => (validations.GetRow(h) as UserValidation)?.Name == name));
                    Validation(form, "Editar", name + " 2");
                    // The prefix match finds "zzt validacao 2" after the rename, because it starts
                    // with the original name.
                    edited = DBContractOne.GetAll<UserValidation>().FirstOrDefault(v => v.Name.StartsWith(name))?.Name;
                });
                Assert.That(added, Is.EqualTo(name));
                Assert.That(edited, Is.EqualTo(name + " 2"), "the validation clicked in the detail view is edited");
            }
            finally
            {
                // RemoveValidations matches by prefix, so both the added name and the edited name
                // are deleted.
                AddOn.Instance.OnUi(() => { RemoveValidations(name); return true; });
            }
        }

        [Test]
        public void Product_expression_lines_typed_one_after_the_other_are_two_lines_of_the_screen_place()
        {
            var entry = AddOn.Instance.MenuEntries().Single(e => e.Screen == typeof(ProductExpressionForm));
            // Starts empty so that, if the callback never reaches the screen, the assertion
            // compares an empty list and fails.
            var lines = new ProductExpression[0];
            AddOn.Instance.Click(entry.Uid, form =>
            {
                if (!(form is ProductExpressionForm)) return;
                var view = (GridView)Field(form, "viewProductExpression");
                foreach (var text in new[] { "zzt 1", "zzt 2" })
                {
                    // Refocuses the new item row on every pass; without this the second text would
                    // go into the line made by the first.
                    view.FocusedRowHandle = GridControl.NewItemRowHandle;
                    view.FocusedColumn = view.Columns[ProductExpression.FieldsName.Description];
                    view.ShowEditor();
                    view.ActiveEditor.EditValue = text;
                    view.CloseEditor();
                    // Lets the grid process the committed row before the next line is started.
                    Application.DoEvents();
                }
                // Only lines whose description starts with "zzt " are kept, so lines already on
                // the screen do not count.
                lines = Enumerable.Range(0, view.RowCount).Select(h => view.GetRow(h)).OfType<ProductExpression>().Where(x => x.Description?.StartsWith("zzt ") == true).ToArray();
            });
            Assert.That(lines.Select(x => x.Description), Is.EqualTo(new[] { "zzt 1", "zzt 2" }), "the second line is a new line, not typed over the first");
            Assert.That(lines.All(x => (int)x.SourceEnum != 0), "the add handler gives each new line the screen's place");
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
                // The view's private Display field holds the DataGridView that actually draws the
                // cells and takes the focus.
                var display = (DataGridView)Field(view, "Display");
                // The window must be active and the grid focused for the posted keys to reach the
                // grid.
                form.Activate();
                view.FocusedRowHandle = 0;
                view.FocusedColumn = view.Columns[UnitMeasure.FieldsName.Symbol];
                display.Focus();
                // Tab leaves the Symbol cell before any letter is typed.
                Key(form, Keys.Tab);
                // Keys values for letters equal the upper-case character codes: 'm' becomes 'M'
                // (77), which is Keys.M. With no Shift, the text typed is in lower case.
                foreach (var c in "manager") Key(form, (Keys)char.ToUpper(c));
                // Null if no editor opened, which fails the comparison with "manager".
                typed = view.ActiveEditor?.Text;
                // Closes the editor before the callback returns.
                view.HideEditor();
            });
            Assert.That(typed, Is.EqualTo("manager"));
        }

        // ---- the screen's controls, as a user works them ----

        private static object Field(object o, string name)
        {
            // Walks up the base types because GetField with NonPublic does not return private
            // fields declared in a base class; returns null when no type declares the name.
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
            // Column -1 uses the whole row's rectangle, whose left end holds the row indicator.
            var r = column < 0 ? display.GetRowDisplayRectangle(row, false) : display.GetCellDisplayRectangle(column, row, false);
            // For a cell at X 100 that is 80 wide, the click goes to X 140, its centre. For the
            // indicator it goes 6 pixels in from the row's left edge.
            var e = new MouseEventArgs(MouseButtons.Left, 1, r.X + (column < 0 ? 6 : r.Width / 2), r.Y + r.Height / 2, 0);
            // Calls the protected handlers in the order a real click raises them: down, up, click.
            foreach (var m in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
                typeof(DataGridView).GetMethod(m, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(display, new object[] { e });
            Application.DoEvents();
        }

        /// <summary>Presses the add/edit button, types the validation's name and query in the screen it opens and saves.</summary>
        private static void Validation(Form form, string button, string name)
        {
            var add = form.Controls.Find("btnQueryAdd", true).Single();
            // The same button reads "Adicionar" or "Editar" depending on the selection, so this
            // checks that the expected action is offered.
            Assert.That(add.Text, Is.EqualTo(button));
            // A snapshot of the open forms before the click lets the dialog be found as the only
            // new form; Single throws if none or several appear.
            var before = Application.OpenForms.Cast<Form>().ToList();
            ((IButtonControl)add).PerformClick();
            Application.DoEvents();
            var edit = Application.OpenForms.Cast<Form>().Single(f => !before.Contains(f));
            edit.Controls.Find("txtUserValidationName", true).OfType<BaseEdit>().Single().EditValue = name;
            edit.Controls.Find("richEditQuery", true).Single().Text = "SELECT 0 AS \"Erro\", 'ok' AS \"Mensagem\" FROM DUMMY WHERE 1 = @documentId";
            ((IButtonControl)edit.Controls.Find("cmdOk", true).Single()).PerformClick();
            Application.DoEvents();
        }

        /// <summary>A key as the keyboard gives it to the focused window (posted to the message loop, which makes its character).</summary>
        private static void Key(Form form, Keys key)
        {
            // The target is the innermost focused control, one that is focused while none of its
            // own controls is.
            var focused = All(form).LastOrDefault(c => c.Focused && !All(c).Any(x => x.Focused));
            // The message poster lives in a non-public type of the Windows Forms assembly, so it
            // is found by name.
            var xplat = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI");
            // Picks the PostMessage overload with four parameters whose first is a window handle.
            var post = xplat.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .First(m => m.Name == "PostMessage" && m.GetParameters().Length == 4 && m.GetParameters()[0].ParameterType == typeof(IntPtr));
            // The message parameter is an enum type, so the numeric codes are converted with
            // Enum.ToObject.
            var msg = post.GetParameters()[1].ParameterType;
            // The standard key-down and key-up window messages; the loop turns the key-down into
            // the character.
            foreach (var code in new[] { 0x100, 0x101 })
            {
                // The key code is passed as wParam, and lParam 1 is a repeat count of one.
                post.Invoke(null, new object[] { focused.Handle, Enum.ToObject(msg, code), (IntPtr)(int)key, (IntPtr)1 });
                // About 50 ms of pumping lets each message, and the character made from it, be
                // handled before the next one.
                for (var i = 0; i < 5; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
                // A key such as Tab can move the focus, so the key-up goes to the control that is
                // focused now, or to the previous one if none is found.
                focused = All(form).LastOrDefault(c => c.Focused && !All(c).Any(x => x.Focused)) ?? focused;
            }
        }

        // ---- rows of the test ----

        private static void RemoveValidations(string name)
        {
            // Matches by prefix so that renamed copies such as "... 2" are removed too.
            foreach (var v in DBContractOne.GetAll<UserValidation>().Where(v => v.Name.StartsWith(name))) v.Remove();
        }
    }
}
