using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Cotações > Nova, a purchase request's line picked, F0001 added; a real click on 'Dados compra econômica' shows the
    /// 'COMPRA ECONÔMICA' band's columns at once, a second click hides them (the stand-in's band took Visible without redrawing the grid);
    /// 'Dados última compra' does the same with 'DADOS DA ÚLTIMA COMPRA' (it switched the last band added, F0001's), F0001's columns kept.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class QuotationBandVisibleTests
    {
        [TestCase("checkBoxEconomicalPurchase", "EconomicalPurchaseBandedName", "EconomicalPurchaseBandedNameLineTotalOfAnalysis,EconomicalPurchaseBandedNamePriceAnalysis,EconomicalPurchaseBandedNamePriceUnit,EconomicalPurchaseBandedNameQuantity")]
        [TestCase("checkBoxLastPurchase", "LastPrice", "GroupNumLastPrice,DocEntryLastPrice,DateLastPrice,LastPrice,MeasureUnitIdLastPrice")]
        public void A_data_box_shows_and_hides_its_band_at_once(string name, string columns, string expected)
        {
            string seen = null;
            OnNewQuotation(106001, quotation =>
            {
                PickRequestAndAddF0001(quotation, 106001);
                var grid = Display(View(quotation, "QuotationGrid"));
                var box = Find(quotation, name);
                var r = box.RectangleToScreen(box.ClientRectangle);
                string Shown() => string.Join(",", grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible && c.Name.Contains(columns)).Select(c => c.Name))
                    + " F0001 " + grid.Columns.Cast<DataGridViewColumn>().Count(c => c.Visible && c.Name.StartsWith("F0001"));
                Input("mousemove " + (r.X + 8) + " " + (r.Y + r.Height / 2) + " click 1");
                seen = "ticked: " + Shown();
                Input("mousemove " + (r.X + 8) + " " + (r.Y + r.Height / 2) + " click 1");
                seen += "; unticked: " + Shown();
                ((IButtonControl)Find(quotation, "cancelButton")).PerformClick();
            });
            Assert.That(seen, Is.EqualTo("ticked: " + expected + " F0001 5; unticked:  F0001 5"), "the band's columns shown after a click on its box, then after a second click, and the supplier's");
        }
    }
}
