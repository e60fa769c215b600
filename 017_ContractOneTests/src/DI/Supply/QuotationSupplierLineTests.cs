/*
 * Setting PriceUnit on a line given no quantity must leave both LineTotal and PriceAnalysis at
 * zero.
 */
using ContractOne.DI.Supply.Quotations;
using NUnit.Framework;

namespace ContractOne.Tests.DI.Supply
{
    [TestFixture]
    public class QuotationSupplierLineTests
    {
        [Test]
        public void PriceUnit_OnLineWithZeroQuantity_GivesZeroPriceAnalysis()
        {
            var line = new QuotationSupplierLine();

            line.PriceUnit = 50m;

            Assert.That(line.LineTotal, Is.EqualTo(0m));
            Assert.That(line.PriceAnalysis, Is.EqualTo(0m));
        }
    }
}
