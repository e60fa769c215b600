/*
 * Prepares a fresh IMeasurementApportionmentHistService mock before each test and a factory,
 * CriaSut, that injects the mock into a MeasurementApportionmentHistPersistenceService, so each
 * test works against its own mock.
 */
using ContractOne.Domain.Billings.MeasurementApportionments.MeasurementApportionmentHists;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Hists;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Hists;

[TestFixture]
public class MeasurementApportionmentHistPersistenceServiceTests
{
    /// <summary>
    /// Recreated in Setup for every test, so setups and recorded calls from one test cannot affect
    /// another.
    /// </summary>
    private Mock<IMeasurementApportionmentHistService> _histServiceMock;

    [SetUp]
    public void Setup()
    {
        _histServiceMock = new Mock<IMeasurementApportionmentHistService>();
    }

    private MeasurementApportionmentHistPersistenceService CriaSut() =>
        new(_histServiceMock.Object);
}
