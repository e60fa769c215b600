/*
 * Seeds one unit of measure in the database, opens its screen from the add-on's menu, and checks
 * that the grid's rows match the database and that the display shows the test unit's name. It then
 * edits that row's name through the grid's editor and checks the new name on the row object and,
 * after OK, in the database. Add and Remove return bool so that OnUi can run them and hand back a
 * value. Remove runs both before and after the test, so a row left over from an earlier run is
 * cleared.
 */
using System.Linq;
using System.Windows.Forms;
using ContractOne.DI.Factory;
using ContractOne.DI.UnitMeasures;
using ContractOne.UI.Settings;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using NUnit.Framework;

namespace ContractOne.UI.Tests
{
    /// <summary>A screen with a grid (units of measure) shows the database's rows and edits a cell through the grid's editor.</summary>
    [TestFixture, NonParallelizable]
    public class GridCellTests
    {
        private const string Symbol = "zzt";

        [Test]
        public void Units_of_measure_grid_shows_the_rows_and_edits_a_cell()
        {
            var entry = AddOn.Instance.MenuEntries().Single(e => e.Screen == typeof(UnitMeasureForm));
            // Clears any leftover test unit, then inserts a fresh one before the screen opens, so
            // the grid loads it with its first rows.
            AddOn.Instance.OnUi(() => { Remove(); return Add(); });
            try
            {
                string shownName = null, editedName = null, savedName = null;
                // dbRows starts at -1 so that, if the callback never reaches the unit screen, rows
                // (0) and dbRows (-1) differ and the test fails instead of passing on two zeros.
                int rows = 0, shownRows = 0, dbRows = -1;
                var outcome = AddOn.Instance.Click(entry.Uid, form =>
                {
                    // Click hands every form it opens to this callback; only the unit screen is
                    // worked.
                    if (!(form is UnitMeasureForm)) return;
                    var grid = form.Controls.OfType<GridControl>().Single();
                    var view = (GridView)grid.MainView;
                    dbRows = DBContractOne.GetAll<UnitMeasure>().Count;
                    rows = view.RowCount;
                    var display = grid.Controls.OfType<DataGridView>().Single();
                    shownRows = display.RowCount;
                    // Finds the grid row handle of the seeded unit by its symbol; Single throws if
                    // that row is missing or shown twice.
                    var handle = Enumerable.Range(0, view.RowCount).Single(h => (view.GetRow(h) as UnitMeasure)?.Symbol == Symbol);
                    // Reads the display row at the same index as the grid handle and keeps the
                    // first cell showing the seeded name; it stays null if no cell shows it.
                    shownName = display.Rows[handle].Cells.Cast<DataGridViewCell>().Select(c => c.FormattedValue as string).FirstOrDefault(t => t == "Unidade de teste");

                    // Focusing the row and the Name column before ShowEditor opens the editor on
                    // that exact cell; CloseEditor then posts the typed value to the row object.
                    view.FocusedRowHandle = handle;
                    view.FocusedColumn = view.Columns.ColumnByFieldName(UnitMeasure.FieldsName.Name);
                    view.ShowEditor();
                    view.ActiveEditor.EditValue = "Unidade editada";
                    view.CloseEditor();
                    editedName = ((UnitMeasure)view.GetRow(handle)).Name;
                    ((IButtonControl)form.Controls.Find("cmdOK", true).Single()).PerformClick();
                    // Read back by key after OK, so the assertion checks what the screen saved,
                    // not only the grid's copy.
                    savedName = DBContractOne.GetByKey<UnitMeasure>(Symbol).Name;
                });

                Assert.That(outcome.Opens(typeof(UnitMeasureForm)), outcome.ToString());
                Assert.That(rows, Is.EqualTo(dbRows));
                // One extra row is allowed: for example, 5 units give a display of 5 rows, or 6
                // with the new-row line.
                Assert.That(shownRows, Is.InRange(rows, rows + 1), "the rows shown (and the new-row line of an editable grid)");
                Assert.That(shownName, Is.EqualTo("Unidade de teste"));
                Assert.That(editedName, Is.EqualTo("Unidade editada"));
                Assert.That(savedName, Is.EqualTo("Unidade editada"), "saved by the screen's OK");
            }
            finally
            {
                // Runs even when an assertion fails, so the seeded unit never stays behind.
                AddOn.Instance.OnUi(Remove);
            }
        }

        private static bool Add()
        {
            var unit = DBContractOne.CreateObject<UnitMeasure>();
            unit.Symbol = Symbol;
            unit.Name = "Unidade de teste";
            unit.TypeEnum = UnitTypeEnum.Length;
            unit.TypeValue = 1M;
            unit.DecForQuantity = 2;
            unit.DecForValue = 2;
            unit.StateRecord = Obberel.DI.eState.New;
            unit.Save();
            return true;
        }

        /// <summary>
        /// Deletes the unit only when the object read by key carries the test symbol.
        /// </summary>
        private static bool Remove()
        {
            var unit = DBContractOne.GetByKey<UnitMeasure>(Symbol);
            if (unit.Symbol == Symbol) unit.Remove();
            return true;
        }
    }
}
