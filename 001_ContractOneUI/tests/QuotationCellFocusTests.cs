using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Cotações > Nova, a purchase request's line picked, supplier F0001 added, the window maximised (the supplier's columns in
    /// view); real clicks on the line's F0001 Preço Unit., then its read-only Quantidade, and a real F9: Quantidade's editor holds the focus
    /// and F9 opens the supplier's data (the quotation's LostFocus refresh closed the editor just opened, leaving no control focused; the
    /// cell editor took F9 past the window's KeyPreview).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class QuotationCellFocusTests
    {
        [Test]
        public void A_click_on_a_price_cell_opens_its_editor_and_the_windows_keys_work()
        {
            var seen = OnQuotation(939702, (prices, data) =>
            {
                foreach (var field in new[] { "F0001PriceUnit", "F0001Quantity" }) ClickCell(prices, field, 0);
                var editor = prices.FocusedColumn.FieldName + " " + (prices.ActiveEditor?.ContainsFocus ?? false);
                Input("key F9");
                return editor + " " + data();
            });
            Assert.That(seen, Is.EqualTo("F0001Quantity True Dados do fornecedor"), "the clicked cell's editor open with the focus, F9's window");
        }
    }
}
