/*
 * These tests verify that the sale report entity on a measurement line keeps its assigned
 * identifiers, document total and transaction count, and that its LinqToDB Table attribute names
 * the expected table.
 */
using ContractOne.Domain.Measurements.MeasurementLines.MeasurementLineSaleReports;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Measurements.MeasurementLines.MeasurementLineSaleReports;

[TestFixture]
public class MeasurementLineSaleReportTests
{
    [Test]
    public void MeasurementLineSaleReport_DeveManterOsValoresAtribuidos_QuandoAsPropriedadesForemPreenchidas()
    {
        var sut = new MeasurementLineSaleReport
        {
            Id = 1,
            MeasurementLineId = 2,
            SaleReportId = 3,
            DocTotal = 15000m,
            TransactionsNumber = 120
        };

        Assert.Multiple(() =>
        {
            Assert.That(sut.Id, Is.EqualTo(1));
            Assert.That(sut.MeasurementLineId, Is.EqualTo(2));
            Assert.That(sut.SaleReportId, Is.EqualTo(3));
            Assert.That(sut.DocTotal, Is.EqualTo(15000m));
            Assert.That(sut.TransactionsNumber, Is.EqualTo(120));
        });
    }

    [Test]
    public void Table_DeveApontarParaTabelaDeInformativoDeVenda_QuandoOMapeamentoForInspecionado()
    {
        var type = typeof(MeasurementLineSaleReport);

        // The cast applies to whatever GetCustomAttribute returns, which is null when the
        // attribute is absent. In that case result?.Name yields null and the assertion fails
        // cleanly.
        var result = (LinqToDB.Mapping.TableAttribute)Attribute.GetCustomAttribute(type, typeof(LinqToDB.Mapping.TableAttribute));

        Assert.That(result?.Name, Is.EqualTo("IV_C1_MeasurementLineSaleReport"));
    }
}
