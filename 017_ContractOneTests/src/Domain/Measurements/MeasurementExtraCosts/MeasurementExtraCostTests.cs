/*
 * Unit tests for MeasurementExtraCost. They check three things: the IsTypeNone, IsTypeCost and
 * IsTypeDiscount helpers agree with the assigned TypeEnum; assigning TypeEnum stores the enum's
 * integer in Type; and every property set in an object initializer reads back unchanged. Each test
 * creates its own instance, so no state is shared between tests.
 */
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Measurements.MeasurementExtraCosts;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Measurements.MeasurementExtraCosts;

[TestFixture]
public class MeasurementExtraCostTests
{
    /// <summary>
    /// Each row sets one enum value and lists the expected result of the three helpers in None,
    /// Cost, Discount order. Exactly one is true per row, so a helper that also matched another
    /// value would fail.
    /// </summary>
    [TestCase(ProductExtraCostTypeEnum.None, true, false, false)]
    [TestCase(ProductExtraCostTypeEnum.Cost, false, true, false)]
    [TestCase(ProductExtraCostTypeEnum.Discount, false, false, true)]
    public void IsType_DeveIdentificarOTipoDoCustoExtra_QuandoTipoForDefinido(
        ProductExtraCostTypeEnum tipo,
        bool esperadoNone,
        bool esperadoCost,
        bool esperadoDiscount)
    {
        var sut = new MeasurementExtraCost
        {
            TypeEnum = tipo
        };

        // Assert.Multiple runs all three checks and reports every mismatch together instead of
        // stopping at the first failing helper.
        Assert.Multiple(() =>
        {
            Assert.That(sut.IsTypeNone(), Is.EqualTo(esperadoNone));
            Assert.That(sut.IsTypeCost(), Is.EqualTo(esperadoCost));
            Assert.That(sut.IsTypeDiscount(), Is.EqualTo(esperadoDiscount));
        });
    }

    [Test]
    public void TypeEnum_DeveRefletirNoTypeId_QuandoOEnumForAtribuido()
    {
        // Type is never assigned directly here, so a matching Type can only come from the TypeEnum
        // setter writing through to it.
        var sut = new MeasurementExtraCost();

        sut.TypeEnum = ProductExtraCostTypeEnum.Discount;

        Assert.Multiple(() =>
        {
            // Type holds the raw integer, so it is compared with the enum cast to int; the next
            // check confirms that reading TypeEnum gives Discount back.
            Assert.That(sut.Type, Is.EqualTo((int)ProductExtraCostTypeEnum.Discount));
            Assert.That(sut.TypeEnum, Is.EqualTo(ProductExtraCostTypeEnum.Discount));
        });
    }

    [Test]
    public void MeasurementExtraCost_DeveManterOsValoresAtribuidos_QuandoAsPropriedadesForemPreenchidas()
    {
        // Four different DateTime values let the test tell DueDate, the two reference dates and
        // DateBilling apart if a getter returned the wrong field.
        var vencimento = new DateTime(2026, 3, 10);
        var dataReferenciaInicial = new DateTime(2026, 3, 1);
        var dataReferenciaFinal = new DateTime(2026, 3, 31);
        var dataFaturamento = new DateTime(2026, 3, 15);

        // Every property gets a distinct value, with ids 1 to 6 and unique codes, so a getter
        // wired to another property's backing field would return a different value and fail.
        var sut = new MeasurementExtraCost
        {
            Id = 1,
            MeasurementId = 2,
            ProductExtraCostId = 3,
            UndertakingId = 4,
            UndertakingCode = "EMP",
            UndertakingName = "Empreendimento",
            ProductId = 5,
            ProductCode = "PROD",
            ProductName = "Produto",
            ItemCode = "ITEM",
            ItemName = "Item",
            MeasureUnitId = "UN",
            DueDate = vencimento,
            ReferenceDateInitial = dataReferenciaInicial,
            ReferenceDateFinal = dataReferenciaFinal,
            DateBilling = dataFaturamento,
            Quantity = 10m,
            PriceUnit = 20m,
            LineTotal = 200m,
            UsageId = 6,
            PrjCode = "PRJ",
            OcrCode = "OCR1",
            OcrCode2 = "OCR2",
            OcrCode3 = "OCR3",
            OcrCode4 = "OCR4",
            OcrCode5 = "OCR5"
        };

        Assert.Multiple(() =>
        {
            Assert.That(sut.Id, Is.EqualTo(1));
            Assert.That(sut.MeasurementId, Is.EqualTo(2));
            Assert.That(sut.ProductExtraCostId, Is.EqualTo(3));
            Assert.That(sut.UndertakingId, Is.EqualTo(4));
            Assert.That(sut.UndertakingCode, Is.EqualTo("EMP"));
            Assert.That(sut.UndertakingName, Is.EqualTo("Empreendimento"));
            Assert.That(sut.ProductId, Is.EqualTo(5));
            Assert.That(sut.ProductCode, Is.EqualTo("PROD"));
            Assert.That(sut.ProductName, Is.EqualTo("Produto"));
            Assert.That(sut.ItemCode, Is.EqualTo("ITEM"));
            Assert.That(sut.ItemName, Is.EqualTo("Item"));
            Assert.That(sut.MeasureUnitId, Is.EqualTo("UN"));
            Assert.That(sut.DueDate, Is.EqualTo(vencimento));
            Assert.That(sut.ReferenceDateInitial, Is.EqualTo(dataReferenciaInicial));
            Assert.That(sut.ReferenceDateFinal, Is.EqualTo(dataReferenciaFinal));
            Assert.That(sut.DateBilling, Is.EqualTo(dataFaturamento));
            Assert.That(sut.Quantity, Is.EqualTo(10m));
            Assert.That(sut.PriceUnit, Is.EqualTo(20m));
            // LineTotal 200 equals Quantity 10 times PriceUnit 20, but it is assigned directly, so
            // this check confirms storage only, not a computation.
            Assert.That(sut.LineTotal, Is.EqualTo(200m));
            Assert.That(sut.UsageId, Is.EqualTo(6));
            Assert.That(sut.PrjCode, Is.EqualTo("PRJ"));
            Assert.That(sut.OcrCode, Is.EqualTo("OCR1"));
            Assert.That(sut.OcrCode2, Is.EqualTo("OCR2"));
            Assert.That(sut.OcrCode3, Is.EqualTo("OCR3"));
            Assert.That(sut.OcrCode4, Is.EqualTo("OCR4"));
            Assert.That(sut.OcrCode5, Is.EqualTo("OCR5"));
        });
    }
}
