/*
 * Tests for MeasurementDownPayment check the AssertPaySum limit: PaidSum below Balance or equal to
 * it passes, and PaidSum above it throws. A further test confirms that ContractId, DocTotal and
 * SequenceNumberMeasur keep the values assigned to them.
 */
using System;
using ContractOne.Domain.Measurements.MeasurementDownPayments;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Measurements.MeasurementDownPayments;

[TestFixture]
public class MeasurementDownPaymentTests
{
    #region AssertPaySum

    [Test]
    public void AssertPaySum_ComPaidSumMenorQueBalance_NaoDeveGerarExcecao()
    {
        var sut = new MeasurementDownPayment
        {
            DocEntry = 1,
            Balance = 100m,
            PaidSum = 50m
        };

        Assert.DoesNotThrow(() => sut.AssertPaySum());
    }

    [Test]
    public void AssertPaySum_ComPaidSumIgualBalance_NaoDeveGerarExcecao()
    {
        // With 100 against 100 this case must pass, so the check throws only when PaidSum is
        // strictly greater than Balance.
        var sut = new MeasurementDownPayment
        {
            DocEntry = 1,
            Balance = 100m,
            PaidSum = 100m
        };

        Assert.DoesNotThrow(() => sut.AssertPaySum());
    }

    [Test]
    public void AssertPaySum_ComPaidSumMaiorQueBalance_DeveGerarExcecao()
    {
        var sut = new MeasurementDownPayment
        {
            DocEntry = 1,
            Balance = 100m,
            PaidSum = 150m
        };

        // Assert.Throws<Exception> expects exactly System.Exception; if AssertPaySum threw a
        // subclass such as ArgumentException, this test would fail.
        Assert.Throws<Exception>(() => sut.AssertPaySum());
    }

    #endregion

    #region MeasurementDownPayment

    [Test]
    public void MeasurementDownPayment_DeveManterOsValoresAtribuidos_QuandoAsPropriedadesForemPreenchidas()
    {
        // Arrange
        var sut = new MeasurementDownPayment
        {
            ContractId = 1,
            DocTotal = 500m,
            SequenceNumberMeasur = 2
        };

        // Assert
        Assert.Multiple(() =>
        {
            Assert.That(sut.ContractId, Is.EqualTo(1));
            Assert.That(sut.DocTotal, Is.EqualTo(500m));
            Assert.That(sut.SequenceNumberMeasur, Is.EqualTo(2));
        });
    }

    #endregion
}
