/*
 * Checks the three expense apportionment mapping classes used with LinqToDB. Each keeps the values
 * set through its object initializer, the header starts with minimum dates, and each class carries
 * the table name it maps to. The types link by key, header to item through MsrLineExpAppId and
 * item to line through MsrLineExpAppItemId, but the tests only set those keys and read them back.
 */
using System.Reflection;
using ContractOne.Domain.Measurements.MeasurementLines.MeasurementLineExpApps;
using LinqToDB.Mapping;

namespace ContractOne.Tests.Domain.Measurements.MeasurementLines.MeasurementLineExpApps;

[TestFixture]
public class MeasurementLineExpAppTests
{
    [Test]
    public void MeasurementLineExpApp_DeveManterOsValoresAtribuidos_QuandoAsPropriedadesForemPreenchidas()
    {
        var periodoInicial = new DateTime(2026, 9, 1);
        var periodoFinal = new DateTime(2026, 9, 30);
        var sut = new MeasurementLineExpApp
        {
            Id = 1,
            MeasurementLineId = 2,
            ExpApportionmentId = 3,
            PeriodInitial = periodoInicial,
            PeriodFinal = periodoFinal
        };

        Assert.Multiple(() =>
        {
            Assert.That(sut.Id, Is.EqualTo(1));
            Assert.That(sut.MeasurementLineId, Is.EqualTo(2));
            Assert.That(sut.ExpApportionmentId, Is.EqualTo(3));
            Assert.That(sut.PeriodInitial, Is.EqualTo(periodoInicial));
            Assert.That(sut.PeriodFinal, Is.EqualTo(periodoFinal));
        });
    }

    [Test]
    public void MeasurementLineExpApp_DeveIniciarComDatasMinimas_QuandoForInstanciado()
    {
        var sut = new MeasurementLineExpApp();

        Assert.Multiple(() =>
        {
            // A new instance is expected to hold default(DateTime), which is DateTime.MinValue, so
            // this test fails if construction ever starts assigning a period.
            Assert.That(sut.PeriodInitial, Is.EqualTo(DateTime.MinValue));
            Assert.That(sut.PeriodFinal, Is.EqualTo(DateTime.MinValue));
        });
    }

    [Test]
    public void MeasurementLineExpAppItem_DeveManterOsValoresAtribuidos_QuandoAsPropriedadesForemPreenchidas()
    {
        var sut = new MeasurementLineExpAppItem
        {
            Id = 1,
            MsrLineExpAppId = 2,
            ItemCode = "SUB01",
            ItemName = "Subitem de rateio",
            TransferTotal = 350.5m
        };

        Assert.Multiple(() =>
        {
            Assert.That(sut.Id, Is.EqualTo(1));
            Assert.That(sut.MsrLineExpAppId, Is.EqualTo(2));
            Assert.That(sut.ItemCode, Is.EqualTo("SUB01"));
            Assert.That(sut.ItemName, Is.EqualTo("Subitem de rateio"));
            Assert.That(sut.TransferTotal, Is.EqualTo(350.5m));
        });
    }

    [Test]
    public void MeasurementLineExpAppItemLine_DeveManterOsValoresAtribuidos_QuandoAsPropriedadesForemPreenchidas()
    {
        var sut = new MeasurementLineExpAppItemLine
        {
            Id = 1,
            MsrLineExpAppItemId = 2,
            ExpAppItemLineId = 3,
            TransferPercent = 25m,
            TransferValue = 87.625m
        };

        Assert.Multiple(() =>
        {
            Assert.That(sut.Id, Is.EqualTo(1));
            Assert.That(sut.MsrLineExpAppItemId, Is.EqualTo(2));
            Assert.That(sut.ExpAppItemLineId, Is.EqualTo(3));
            Assert.That(sut.TransferPercent, Is.EqualTo(25m));
            // 87.625 is 25% of the item's 350.5 total (350.5 × 0.25), but the test only checks
            // that each value is stored as given.
            Assert.That(sut.TransferValue, Is.EqualTo(87.625m));
        });
    }

    /// <summary>
    /// Each case pairs a mapped type with its expected table name, so changing one class's table
    /// attribute breaks exactly one case.
    /// </summary>
    [TestCase(typeof(MeasurementLineExpApp), "IV_C1_MeasurementLineExpApp")]
    [TestCase(typeof(MeasurementLineExpAppItem), "IV_C1_MeasurementLineExpAppItem")]
    [TestCase(typeof(MeasurementLineExpAppItemLine), "IV_C1_MeasurementLineExpAppItemLine")]
    public void Table_DeveApontarParaTabelaCorreta_QuandoOMapeamentoForInspecionado(Type tipo, string tabela)
    {
        var result = tipo.GetCustomAttribute<TableAttribute>();

        // The null-conditional turns a missing TableAttribute into a null Name, so the case fails
        // on the assertion instead of with a NullReferenceException.
        Assert.That(result?.Name, Is.EqualTo(tabela));
    }
}
