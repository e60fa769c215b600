/*
 * These tests check that the sale report range entity keeps every value assigned to it and that
 * LinqToDB maps it to the expected table. The entity is only populated and read back, so no range,
 * date or percentage logic runs in these tests.
 */
using ContractOne.Domain.Measurements.MeasurementLines.MeasurementLineSaleReportRanges;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Measurements.MeasurementLines.MeasurementLineSaleReportRanges;

[TestFixture]
public class MeasurementLineSaleReportRangeTests
{
    [Test]
    public void MeasurementLineSaleReportRange_DeveManterOsValoresAtribuidos_QuandoAsPropriedadesForemPreenchidas()
    {
        var vigenciaInicial = new DateTime(2026, 01, 01);
        var vigenciaFinal = new DateTime(2026, 12, 31);
        // The figures agree with each other, since 5% of 8000 is 400, but Total is assigned
        // directly and nothing here computes it from BaseValue and Percent.
        var sut = new MeasurementLineSaleReportRange
        {
            Id = 1,
            MeasurementLineId = 2,
            InitialValue = 0m,
            EndValue = 10000m,
            RevenueTypeId = 3,
            EffectiveDateInitial = vigenciaInicial,
            EffectiveDateFinal = vigenciaFinal,
            BaseValue = 8000m,
            Percent = 5m,
            Total = 400m
        };

        Assert.Multiple(() =>
        {
            Assert.That(sut.Id, Is.EqualTo(1));
            Assert.That(sut.MeasurementLineId, Is.EqualTo(2));
            Assert.That(sut.InitialValue, Is.EqualTo(0m));
            Assert.That(sut.EndValue, Is.EqualTo(10000m));
            Assert.That(sut.RevenueTypeId, Is.EqualTo(3));
            Assert.That(sut.EffectiveDateInitial, Is.EqualTo(vigenciaInicial));
            Assert.That(sut.EffectiveDateFinal, Is.EqualTo(vigenciaFinal));
            Assert.That(sut.BaseValue, Is.EqualTo(8000m));
            Assert.That(sut.Percent, Is.EqualTo(5m));
            Assert.That(sut.Total, Is.EqualTo(400m));
        });
    }

    [Test]
    public void Table_DeveApontarParaTabelaDeFaixaDoInformativoDeVenda_QuandoOMapeamentoForInspecionado()
    {
        var type = typeof(MeasurementLineSaleReportRange);

        // A missing Table attribute yields null, and the null-conditional read makes that a failed
        // assertion rather than an exception.
        var result = (LinqToDB.Mapping.TableAttribute)Attribute.GetCustomAttribute(type, typeof(LinqToDB.Mapping.TableAttribute));

        Assert.That(result?.Name, Is.EqualTo("IV_C1_MeasurementLineSaleReportRange"));
    }
}
