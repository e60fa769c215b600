/*
 * Builds a contract with an additive, opens the contract manager's Aditivos tab with every
 * additive listed, and focuses this contract's additive. It then draws the grid to a bitmap and
 * compares one pixel of the focused row with the view's FocusedRow back colour. The contract is
 * removed in the finally block.
 */
using System;
using System.Drawing;
using System.Linq;
using ContractOne.UI.Contracts;
using DevExpress.XtraTab;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// The focused additive on Contratos' Aditivos tab paints in the focused row's colour the screen sets; its status
    /// colour (none configured) painted it black.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class FocusedRowColourTests
    {
        [Test]
        public void The_focused_additive_paints_in_the_screens_focused_row_colour()
        {
            var tag = AdditivePages.Tag("T63C");
            // The contract id is kept for finding its additive row and for the removal at the end.
            var contract = AddOn.Instance.OnUi(() => AdditivePages.Activate(AddMaterialContract(tag, 963301, 2, 100m)));
            Color painted = Color.Empty, expected = Color.Empty;
            try
            {
                // Adds the additive through the manager's new-additive screen, with its date nine
                // months ahead.
                AdditivePages.OnManager(contract, "navBarItemNewAdditiveData", form => Type(form, "newDateEditDateTime", DateTime.Today.AddMonths(9)));
                AddOn.Instance.Click(Entry(typeof(ContractManagerForm)), manager =>
                {
                    if (!(manager is ContractManagerForm)) return;
                    var tabs = (XtraTabControl)Find(manager, "tabControlContract");
                    tabs.SelectedTabPage = tabs.TabPages.Single(p => p.Name == "xtraTabPageAdditive");
                    Nav(manager, "navBarItemAllAdditives");
                    // Pumped so that the reloaded list and then the new focus are painted before
                    // anything is read.
                    Pump(300);
                    var additives = View(manager, "dataGridAdditive");
                    // First throws if no additive row belongs to the contract.
                    additives.FocusedRowHandle = Enumerable.Range(0, additives.RowCount).First(h => Convert.ToInt32(additives.GetRowCellValue(h, "ContractId")) == contract);
                    Pump(300);
                    var display = Display(additives);
                    // The first visible column's cell in the focused row, with its row handle used
                    // as the displayed row index.
                    var cell = display.GetCellDisplayRectangle(display.Columns.Cast<System.Windows.Forms.DataGridViewColumn>().First(c => c.Visible).Index, additives.FocusedRowHandle, true);
                    using (var bitmap = new Bitmap(display.Width, display.Height))
                    {
                        display.DrawToBitmap(bitmap, new Rectangle(0, 0, display.Width, display.Height));
                        // Sampled at the cell's middle, two pixels below its top edge, so the row
                        // background is read and not the text.
                        painted = bitmap.GetPixel(cell.X + cell.Width / 2, cell.Y + 2);
                    }
                    expected = additives.Appearance.FocusedRow.BackColor;
                });
                // ToArgb compares the colour values, so a named colour and an unnamed one with the
                // same value match.
                Assert.That(painted.ToArgb(), Is.EqualTo(expected.ToArgb()), "painted " + painted + ", the focused row's colour " + expected);
            }
            finally
            {
                AddOn.Instance.OnUi(() => AdditivePages.Remove(contract, tag, 963301));
            }
        }
    }
}
