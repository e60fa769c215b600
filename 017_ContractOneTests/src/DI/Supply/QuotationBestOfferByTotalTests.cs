/*
 * SetBestOfferByTotal must flag the ordinary supplier with the lowest DocTotalAfterDiscount and
 * leave a dearer one unflagged, even when a supplier marked EconomicalSupplier has a lower total.
 */
using ContractOne.DI.Supply.Quotations;
using NUnit.Framework;

namespace ContractOne.Tests.DI.Supply
{
    [TestFixture]
    public class QuotationBestOfferByTotalTests
    {
        [Test]
        public void SetBestOfferByTotal_FlagsCheapestRealSupplier_WhenEconomicalSupplierIsCheaper()
        {
            var quotation = new Quotation { DisableCollectionChanged = true };
            var cheap = new QuotationSupplier { DocTotalAfterDiscount = 100m };
            var dear = new QuotationSupplier { DocTotalAfterDiscount = 120m };
            // At 90 against 100, the economical supplier would win if it were counted, so cheap
            // still being flagged shows it is left out.
            var economical = new QuotationSupplier { EconomicalSupplier = true };
            economical.DocTotalAfterDiscount = 90m;
            quotation.Suppliers.Add(cheap);
            quotation.Suppliers.Add(dear);
            quotation.Suppliers.Add(economical);

            quotation.SetBestOfferByTotal();

            Assert.That(cheap.BestOfferByTotal, Is.True);
            Assert.That(dear.BestOfferByTotal, Is.False);
        }
    }
}
