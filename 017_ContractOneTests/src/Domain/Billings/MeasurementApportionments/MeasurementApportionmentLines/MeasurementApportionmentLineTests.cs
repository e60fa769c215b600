/*
 * Checks the apportionment line entity in five areas: plain property round-trips, the mapping
 * between the BillingTypeEnum property and its numeric BillingType column, the gross-up split
 * driven by a measurement line and an apportionment percentage, quantity derived from total and
 * unit price, and detection of measurement billing. Each test builds its own entity, so no state
 * is shared between tests.
 */
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Contracts.ContractLines.Apportionments;
using ContractOne.Domain.Measurements.MeasurementLines;
using MeasurementApportionmentLineEntity = ContractOne.Domain.Billings.MeasurementApportionments.MeasurementApportionmentLines.MeasurementApportionmentLine;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Billings.MeasurementApportionments.MeasurementApportionmentLines;

[TestFixture]
public class MeasurementApportionmentLineTests
{
    [Test]
    public void Propriedades_DevemManterValoresAtribuidos_QuandoTodasForemPreenchidas()
    {
        // Every property gets a distinct value, so a getter wired to the wrong field would show up
        // as a mismatch.
        var result = new MeasurementApportionmentLineEntity
        {
            Id = 1,
            MeasurementApportionmentId = 2,
            ContractId = 3,
            ContractLineId = 4,
            MeasurementId = 5,
            ItemCode = "ITEM01",
            ItemName = "Item",
            Quantity = 6,
            PriceUnit = 7,
            UsageId = 8,
            LineTotal = 9,
            OcrCode = "CC1",
            OcrCode2 = "CC2",
            OcrCode3 = "CC3",
            OcrCode4 = "CC4",
            OcrCode5 = "CC5",
            WhsCode = "01",
            DiscPercent = 10,
            DiscValue = 11,
            MeasurementLineId = 12,
            GrossUpPercent = 13,
            GrossUpValue = 14,
            UseGrossUp = true,
            ValueProvisionBeforeGrossUp = 15,
            BillingType = (int)BillingTypeEnum.Installment,
            PrjCode = "PRJ01",
            AlternativeDescription = "Descrição alternativa"
        };

        // Multiple reports every mismatching property in one run instead of stopping at the first.
        Assert.Multiple(() =>
        {
            Assert.That(result.Id, Is.EqualTo(1));
            Assert.That(result.MeasurementApportionmentId, Is.EqualTo(2));
            Assert.That(result.ContractId, Is.EqualTo(3));
            Assert.That(result.ContractLineId, Is.EqualTo(4));
            Assert.That(result.MeasurementId, Is.EqualTo(5));
            Assert.That(result.ItemCode, Is.EqualTo("ITEM01"));
            Assert.That(result.ItemName, Is.EqualTo("Item"));
            Assert.That(result.Quantity, Is.EqualTo(6m));
            Assert.That(result.PriceUnit, Is.EqualTo(7m));
            Assert.That(result.UsageId, Is.EqualTo(8));
            Assert.That(result.LineTotal, Is.EqualTo(9m));
            Assert.That(result.OcrCode, Is.EqualTo("CC1"));
            Assert.That(result.OcrCode2, Is.EqualTo("CC2"));
            Assert.That(result.OcrCode3, Is.EqualTo("CC3"));
            Assert.That(result.OcrCode4, Is.EqualTo("CC4"));
            Assert.That(result.OcrCode5, Is.EqualTo("CC5"));
            Assert.That(result.WhsCode, Is.EqualTo("01"));
            Assert.That(result.DiscPercent, Is.EqualTo(10m));
            Assert.That(result.DiscValue, Is.EqualTo(11m));
            Assert.That(result.MeasurementLineId, Is.EqualTo(12));
            Assert.That(result.GrossUpPercent, Is.EqualTo(13m));
            Assert.That(result.GrossUpValue, Is.EqualTo(14m));
            Assert.That(result.UseGrossUp, Is.True);
            Assert.That(result.ValueProvisionBeforeGrossUp, Is.EqualTo(15m));
            // BillingType was set as a raw int, so reading it back through the enum property
            // checks the int-to-enum direction.
            Assert.That(result.BillingTypeEnum, Is.EqualTo(BillingTypeEnum.Installment));
            Assert.That(result.PrjCode, Is.EqualTo("PRJ01"));
            Assert.That(result.AlternativeDescription, Is.EqualTo("Descrição alternativa"));
        });
    }

    [Test]
    public void BillingTypeEnum_DeveRefletirColunaNumerica_QuandoEnumForAtribuido()
    {
        var sut = new MeasurementApportionmentLineEntity();

        // The reverse direction: assigning the enum must update the numeric column.
        sut.BillingTypeEnum = BillingTypeEnum.Calculation;

        Assert.That(sut.BillingType, Is.EqualTo((int)BillingTypeEnum.Calculation));
    }

    [Test]
    public void AddGrossUp_DeveCalcularGrossUpProporcionalEDeduzirDesconto_QuandoLinhaUtilizarGrossUp()
    {
        var sut = new MeasurementApportionmentLineEntity
        {
            UseGrossUp = true,
            LineTotal = 500
        };
        // The measurement line supplies the total gross-up amount, its percentage and the
        // installment discount.
        var medicaoLinha = new MeasurementLine
        {
            GrossUpValue = 100,
            GrossUpPercent = 11.11m,
            DiscPercentInstallment = 10
        };
        // The apportionment percentage picks this line's share of the measurement line's gross-up.
        var rateio = new Apportionment
        {
            Percentage = 50
        };

        // The expected numbers fit this trace: the share of gross-up is 100 × 50% = 50, the
        // provision before gross-up is 500 − 50 = 450 less the 10% installment discount = 405, and
        // the new total is 405 + 50 = 455, while the gross-up percentage is copied unchanged.
        sut.AddGrossUp(medicaoLinha, rateio);

        Assert.Multiple(() =>
        {
            Assert.That(sut.GrossUpValue, Is.EqualTo(50m));
            Assert.That(sut.GrossUpPercent, Is.EqualTo(11.11m));
            Assert.That(sut.ValueProvisionBeforeGrossUp, Is.EqualTo(405m));
            Assert.That(sut.LineTotal, Is.EqualTo(455m));
        });
    }

    [Test]
    public void AddGrossUp_NaoDeveAlterarValores_QuandoLinhaNaoUtilizarGrossUp()
    {
        var sut = new MeasurementApportionmentLineEntity
        {
            UseGrossUp = false,
            LineTotal = 500
        };
        var medicaoLinha = new MeasurementLine
        {
            GrossUpValue = 100,
            GrossUpPercent = 11.11m,
            DiscPercentInstallment = 10
        };
        var rateio = new Apportionment
        {
            Percentage = 50
        };

        // With UseGrossUp false the call must change nothing: the gross-up fields stay at their
        // default zero and LineTotal keeps 500.
        sut.AddGrossUp(medicaoLinha, rateio);

        Assert.Multiple(() =>
        {
            Assert.That(sut.GrossUpValue, Is.Zero);
            Assert.That(sut.GrossUpPercent, Is.Zero);
            Assert.That(sut.ValueProvisionBeforeGrossUp, Is.Zero);
            Assert.That(sut.LineTotal, Is.EqualTo(500m));
        });
    }

    /// <summary>
    /// 400 / 50 gives 8, while a zero or negative unit price returns 1 instead of dividing, so no
    /// division by zero or negative quantity results.
    /// </summary>
    [TestCase(400, 50, 8)]
    [TestCase(400, 0, 1)]
    [TestCase(400, -10, 1)]
    public void CalcQuantity_DeveDividirTotalPeloPrecoOuRetornarUm_QuandoPrecoUnitarioForInformado(
        decimal lineTotal, decimal priceUnit, decimal esperado)
    {
        var sut = new MeasurementApportionmentLineEntity
        {
            LineTotal = lineTotal,
            PriceUnit = priceUnit
        };

        // Only LineTotal and PriceUnit are set, so the quantity comes from them and not from a
        // stored Quantity.
        var result = sut.CalcQuantity();

        Assert.That(result, Is.EqualTo(esperado));
    }

    /// <summary>
    /// Only Measurement counts as measurement billing; Installment and the enum's default value
    /// both give false.
    /// </summary>
    [TestCase(BillingTypeEnum.Measurement, true)]
    [TestCase(BillingTypeEnum.Installment, false)]
    [TestCase(default(BillingTypeEnum), false)]
    public void IsBillingMeasurement_DeveIndicarFaturamentoPorMedicao_QuandoTipoDeFaturamentoForInformado(
        BillingTypeEnum tipo, bool esperado)
    {
        var sut = new MeasurementApportionmentLineEntity
        {
            BillingTypeEnum = tipo
        };

        var result = sut.IsBillingMeasurement();

        Assert.That(result, Is.EqualTo(esperado));
    }
}
