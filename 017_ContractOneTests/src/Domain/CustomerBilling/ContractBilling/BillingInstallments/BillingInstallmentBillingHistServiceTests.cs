/*
 * Test fixture that makes a fresh Moq mock of IBillingHistService in SetUp before each test, and
 * CriaSut wraps that mock's Object in a new BillingInstallmentBillingHistService.
 */
using Moq;
using ContractOne.Domain.Billings.BillingHists;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Hists;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.BillingInstallments;

[TestFixture]
public class BillingInstallmentBillingHistServiceTests
{
    private Mock<IBillingHistService> _billingHistServiceMock;

    [SetUp]
    public void Setup()
    {
        _billingHistServiceMock = new Mock<IBillingHistService>();
    }

    private BillingInstallmentBillingHistService CriaSut()
        => new(_billingHistServiceMock.Object);

}
