using System;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Cotações > Nova, a purchase request's line picked, supplier F0001 added (its search window closed), the window
    /// maximised; real clicks and keys (xdotool) on the quotation's grid.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class QuotationGridClickTests
    {
        /// <summary>A click on F0001's Total Analisado (a cell that opens no editor) gives the grid the focus: a real F9 opens the supplier's data.</summary>
        [Test]
        public void A_click_on_a_cell_without_editor_leaves_the_windows_keys_working()
        {
            var seen = OnQuotation(939711, (prices, data) =>
            {
                ClickCell(prices, "F0001LineTotalOfAnalysis", 0);
                Input("key F9");
                return data();
            });
            Assert.That(seen, Is.EqualTo("Dados do fornecedor"), "F9's window after the click");
        }

        /// <summary>
        /// A real double-click on F0001's band header opens its data; after that window the next click is a single one (on the band header it
        /// opens nothing: Mono had kept the click count at 2, and it opened the window again), and one click on Preço Unit. opens the editor:
        /// 25 typed there is the line's price once a click on its Quantidade ends the edit.
        /// </summary>
        [Test]
        public void The_first_click_after_the_band_headers_window_opens_the_cells_editor()
        {
            var seen = OnQuotation(939712, (prices, data) =>
            {
                ClickCell(prices, "F0001PriceUnit", -1, "click --repeat 2 --delay 80 1");
                var opened = data();
                ClickCell(prices, "F0001PriceUnit", -1);
                opened += " " + data();
                ClickCell(prices, "F0001PriceUnit", 0);
                Input("type 25");
                ClickCell(prices, "F0001Quantity", 0);
                return opened + " " + Convert.ToString(prices.GetRowCellValue(0, "F0001PriceUnit"));
            });
            Assert.That(seen, Is.EqualTo("Dados do fornecedor no supplier data 25"), "the band's window, none on the next single click, then the price typed after one click");
        }
    }
}
