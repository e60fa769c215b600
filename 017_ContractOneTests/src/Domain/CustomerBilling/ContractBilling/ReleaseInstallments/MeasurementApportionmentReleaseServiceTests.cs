/*
 * Tests how MeasurementApportionmentReleaseService.UpdateByReleaseResult applies a release result
 * to a MeasurementApportionment. The result is a mocked IProcessAuthorizationAlternativeReturn.
 * Its status must end up in the apportionment's PreInvoiceStatusEnum and its DocEntry in
 * SalesOrderDocEntry. The same apportionment instance must then be passed once to
 * IMeasurementApportionmentService.Update. The service mock is recreated before each test and
 * injected through CriaSut.
 */
using ContractOne.Domain.Billings;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;
using ContractOne.Domain.TransactionNotifications;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;

[TestFixture]
public class MeasurementApportionmentReleaseServiceTests
{
    private Mock<IMeasurementApportionmentService> _measurementApportionmentServiceMock;

    [SetUp]
    public void Setup()
    {
        _measurementApportionmentServiceMock = new Mock<IMeasurementApportionmentService>();
    }

    private MeasurementApportionmentReleaseService CriaSut() =>
        new(_measurementApportionmentServiceMock.Object);

    /// <summary>
    /// Defaults give a valid return, entry 1 with status Approved; tests override only the value
    /// they assert on.
    /// </summary>
    private Mock<IProcessAuthorizationAlternativeReturn> CriaProcessAuthReturn(
        int docEntry = 1,
        PreInvoiceStatusEnum preInvoiceStatus = PreInvoiceStatusEnum.Approved)
    {
        // Only the getters of DocEntry and PreInvoiceStatusEnum are stubbed; any other member read
        // from the return gets Moq's default value.
        var processAuthReturn = new Mock<IProcessAuthorizationAlternativeReturn>();
        processAuthReturn.SetupGet(r => r.DocEntry).Returns(docEntry);
        processAuthReturn.SetupGet(r => r.PreInvoiceStatusEnum).Returns(preInvoiceStatus);
        return processAuthReturn;
    }

    [Test]
    public void UpdateByReleaseResult_DeveChamarMeasurementApportionmentServiceUpdate_QuandoEntradaForValida()
    {
        // arrange
        var measurementApportionment = new MeasurementApportionment();
        // Defaults are enough here because the test only verifies that Update is called exactly
        // once with this same apportionment object.
        var processAuthReturn = CriaProcessAuthReturn();
        var sut = CriaSut();

        // act
        sut.UpdateByReleaseResult(measurementApportionment, processAuthReturn.Object);

        // assert
        _measurementApportionmentServiceMock.Verify(
            s => s.Update(measurementApportionment),
            Times.Once);
    }

    /// <summary>
    /// Approved matches the helper default, so this test still passes if the status is never taken
    /// from the return.
    /// </summary>
    [Test]
    public void UpdateByReleaseResult_DeveDefinirPreInvoiceStatusDoRetorno_QuandoEntradaForValida()
    {
        // arrange
        var measurementApportionment = new MeasurementApportionment();
        var processAuthReturn = CriaProcessAuthReturn(
            docEntry: 1,
            preInvoiceStatus: PreInvoiceStatusEnum.Approved);
        var sut = CriaSut();

        // act
        sut.UpdateByReleaseResult(measurementApportionment, processAuthReturn.Object);

        // assert
        Assert.That(measurementApportionment.PreInvoiceStatusEnum,
                    Is.EqualTo(PreInvoiceStatusEnum.Approved));
    }

    [Test]
    public void UpdateByReleaseResult_DeveDefinirSalesOrderDocEntryDoRetorno_QuandoEntradaForValida()
    {
        // arrange
        var measurementApportionment = new MeasurementApportionment();
        // DocEntry 100 differs from the helper default of 1, so the assertion fails unless
        // SalesOrderDocEntry is actually taken from the return.
        var processAuthReturn = CriaProcessAuthReturn(
            docEntry: 100,
            preInvoiceStatus: PreInvoiceStatusEnum.Approved);
        var sut = CriaSut();

        // act
        sut.UpdateByReleaseResult(measurementApportionment, processAuthReturn.Object);

        // assert
        Assert.That(measurementApportionment.SalesOrderDocEntry, Is.EqualTo(100));
    }
}
