/*
 * Prepares a fresh IInstallmentHistService mock before each test and a factory, CriaSut, that
 * wraps the mock in an InstallmentHistPersistenceService, so each system under test sees only the
 * current test's mock.
 */
using ContractOne.Domain.Billings.InstallmentHists;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Hists;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Hists;

[TestFixture]
public class InstallmentHistPersistenceServiceTests
{
    /// <summary>
    /// Replaced in Setup before every test, so stubs and recorded calls never carry over between
    /// tests.
    /// </summary>
    private Mock<IInstallmentHistService> _installmentHistServiceMock;

    [SetUp]
    public void Setup()
    {
        _installmentHistServiceMock = new Mock<IInstallmentHistService>();
    }

    private InstallmentHistPersistenceService CriaSut() =>
        new(_installmentHistServiceMock.Object);
}
