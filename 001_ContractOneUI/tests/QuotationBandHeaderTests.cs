using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>The quotation's banded grid shows a band row, each band's caption over its columns.</summary>
    [TestFixture, NonParallelizable]
    public class QuotationBandHeaderTests
    {
        /// <summary>Cotações > Nova, OK: an ERP purchase request's line picked, Novo PN: F0001; a double-click on the band row over F0001's columns opens that supplier's data.</summary>
        [Test]
        public void A_double_click_on_a_suppliers_band_header_opens_its_data()
        {
            string opened = null;
            OnNewQuotation(970101, quotation =>
            {
                PickRequestAndAddF0001(quotation, 970101);
                // the band row is the top of the column headers: a double-click there, over F0001's price column
                var grid = Display(View(quotation, "QuotationGrid"));
                var price = grid.Columns.Cast<DataGridViewColumn>().Single(c => c.Tag is DevExpress.XtraGrid.Columns.GridColumn g && g.FieldName == "F0001PriceUnit");
                var cell = grid.GetCellDisplayRectangle(price.Index, -1, false);
                WhenShown<ContractOne.UI.Supply.QuotationSupplierDataForm>(quotation, data => { opened = string.Join(" | ", All(data).Select(c => c.Text).Where(t => t.StartsWith("F0"))); data.Close(); });
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 2, cell.X + cell.Width / 2, cell.Y + 4, 0) });
                Pump(1000);
                ((IButtonControl)Find(quotation, "cancelButton")).PerformClick();
            });
            Assert.That(opened, Is.EqualTo("F0001 - Construtora Gama Ltda"), "the supplier data window opened for the band's supplier");
        }
    }
}
