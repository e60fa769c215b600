using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Cotações > Nova, a purchase request's line picked, suppliers F0001 and F0002 added; a real right-click on F0001's band
    /// header, 'Remover fornecedor', Sim: F0001's band and columns leave the grid at once, F0002's stay (the
    /// stand-in's bands took an insertion, not a removal, so the removed band's columns stayed drawn and typable).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class QuotationBandRemovalTests
    {
        [Test]
        public void A_removed_suppliers_band_leaves_the_grid_with_its_columns()
        {
            string seen = null;
            OnNewQuotation(101001, quotation =>
            {
                PickRequestAndAddF0001(quotation, 101001);
                AddSupplier(quotation, "F0002");
                var view = View(quotation, "QuotationGrid");
                // the window on the whole screen, as it asks to be maximised (no window manager does it here): F0001's columns in view
                quotation.Bounds = Screen.PrimaryScreen.WorkingArea;
                Pump(500);
                ClickCell(view, "F0001PriceUnit", -1, "click 3");
                var menu = Find(quotation, "QuotationGrid").ContextMenuStrip;
                var remove = menu.RectangleToScreen(menu.Items["removeSupplierToolStripMenuItem"].Bounds);
                Input("mousemove " + (remove.X + remove.Width / 2) + " " + (remove.Y + remove.Height / 2) + " click 1");
                seen = string.Join(",", Display(view).Columns.Cast<DataGridViewColumn>().Where(c => c.Visible && c.Name.StartsWith("F000")).Select(c => c.Name));
                ((IButtonControl)Find(quotation, "cancelButton")).PerformClick();
            });
            Assert.That(seen, Is.EqualTo("F0002LineTotalOfAnalysis,F0002PriceAnalysis,F0002PriceUnit,F0002Quantity,F0002Accept"), "the supplier columns shown after F0001's removal");
        }
    }
}
