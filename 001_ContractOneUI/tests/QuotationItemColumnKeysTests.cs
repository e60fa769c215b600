using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Cotações > Nova, a purchase request's line picked, supplier F0001 added, the window maximised; a real click on the Itens
    /// band's Descrição and a real F9 do nothing and the quotation stays open (F9 read the Tag of a column that belongs to no supplier:
    /// a NullReferenceException no handler took); after a real click on F0001's Preço Unit., F9 still opens the supplier's data.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class QuotationItemColumnKeysTests
    {
        [Test]
        public void F9_on_an_items_column_does_nothing_and_on_a_suppliers_column_opens_its_data()
        {
            var seen = OnQuotation(910501, (prices, data) =>
            {
                ClickCell(prices, "ItemName", 0);
                Input("key F9");
                var first = prices.FocusedColumn.FieldName + " " + data() + " " + prices.GridControl.FindForm().Visible;
                ClickCell(prices, "F0001PriceUnit", 0);
                Input("key F9");
                return first + ", " + data();
            });
            Assert.That(seen, Is.EqualTo("ItemName no supplier data True, Dados do fornecedor"), "F9 on Descrição, the quotation still open, then F9 on F0001's price");
        }
    }
}
