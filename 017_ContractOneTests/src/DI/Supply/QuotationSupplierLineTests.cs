using System;
using System.Data;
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

        [Test]
        public void Fill_FromRowWithNullAdditionalExpenses_KeepsCurrentValue()
        {
            var table = new DataTable();
            foreach (var column in new[] { "Id", "QuotationId", "QuotationSupplierId", "QuotationSupplierName", "QuotationLineId", "ItemCode", "ItemName",
                "Quantity", "PriceUnit", "PriceUnitAfterDisc", "DiscountPercent", "DiscountValue", "AdditionalExpenses", "LineTotal", "Comments",
                "Accept", "BestOffer", "LastPrice", "LastDate", "ProductsTotalValue", "FreightProrated", "DiscountProrated", "PriceAnalysis", "LineTotalOfAnalysis" })
                table.Columns.Add(column);
            var row = table.NewRow();
            row["Id"] = 1;
            row["Quantity"] = 4m;
            row["AdditionalExpenses"] = DBNull.Value;
            var line = new QuotationSupplierLine { AdditionalExpenses = 15m };

            line.Fill(row);

            Assert.That(line.AdditionalExpenses, Is.EqualTo(15m));
        }
    }
}
