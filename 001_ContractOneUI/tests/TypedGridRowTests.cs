/*
 * Each test builds a bare form holding a GridControl and its GridView and types into a cell
 * through the Type helper. It then reads the outcome back from Obberel's types: either the count
 * of lines GridViewEditable reports to add, or the field of the bound line object.
 */
using System.Linq;
using System.Windows.Forms;
using ContractOne.DI.Contracts;
using ContractOne.DI.Extentions;
using ContractOne.DI.Undertakings;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using NUnit.Framework;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Obberel.UI's editable grids as the screens use them: a line typed in the new-line row is
    /// one the entities insert, and a tick in a select column reaches the row's field of that name.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class TypedGridRowTests
    {
        [Test]
        public void A_branch_typed_in_an_editable_grid_is_a_row_to_insert()
        {
            var toInsert = AddOn.Instance.OnUi(() => WithGrid(view =>
            {
                // The view is wrapped before typing, so the line typed afterwards is tracked as
                // one to add.
                var editable = new GridViewEditable<UndertakingBusinessPlace>(view);
                // Row -1 is the new-line row; typing 1 into its BPLId cell creates the line.
                Type(view, view.Columns.ColumnByFieldName(UndertakingBusinessPlace.FieldsName.BPLId), -1, 1);
                return editable.Lines.Addes().Count;
            }));

            Assert.That(toInsert, Is.EqualTo(1), "the undertaking's save inserts the lines Addes() gives");
        }

        [Test]
        public void A_tick_in_the_select_column_reaches_the_distrato_line()
        {
            var ticked = AddOn.Instance.OnUi(() => WithGrid(view =>
            {
                var line = new DisagreementContractLine();
                // The select column is set before the data source, and the one-item list holds the
                // very line object whose Sel is read back.
                view.SetSelectColumn("Sel", "Sel");
                view.GridControl.DataSource = new[] { line }.ToList();
                Type(view, view.Columns.ColumnByFieldName("Sel"), 0, true);
                return line.Sel;
            }));

            Assert.That(ticked, Is.True);
        }

        /// <summary>
        /// The using block disposes the form when work returns or throws, so no test leaves a
        /// window open.
        /// </summary>
        private static T WithGrid<T>(System.Func<GridView, T> work)
        {
            using (var form = new Form())
            {
                var grid = new GridControl { Dock = DockStyle.Fill };
                var view = new GridView(grid);
                grid.MainView = view;
                form.Controls.Add(grid);
                form.Show();
                return work(view);
            }
        }

        /// <summary>Types the value in the cell (row -1: the new-line row) through the cell's editor, as a user does.</summary>
        private static void Type(GridView view, DevExpress.XtraGrid.Columns.GridColumn column, int row, object value)
        {
            // The grid's display is the one DataGridView among its child controls. Each display
            // column carries the GridColumn it shows in Tag, which is how the column is matched.
            var display = view.GridControl.Controls.OfType<DataGridView>().Single();
            var cell = display.Columns.Cast<DataGridViewColumn>().Single(c => c.Tag == column).Index;
            // A negative row means the last display row, the new-line row: with two lines plus the
            // new-line row, Rows.Count is 3 and index 2 is chosen.
            display.CurrentCell = display[cell, row < 0 ? display.Rows.Count - 1 : row];
            // A check box cell is edited on the display itself: its editing value is set, the cell
            // is marked dirty and the edit ended so the value reaches the bound row.
            if (display.CurrentCell is DataGridViewCheckBoxCell check)
            {
                display.BeginEdit(true);
                check.EditingCellFormattedValue = value;
                display.NotifyCurrentCellDirty(true);
                display.EndEdit();
                return;
            }
            // Other cells go through the view's editor, opened on the current cell, given the
            // value and closed.
            view.ShowEditor();
            view.ActiveEditor.EditValue = value;
            view.CloseEditor();
        }
    }
}
