/*
 * Tests that SaveSapDocumentsWithRetry on BillingInstallmentProcessService picks its save path
 * from the useServiceLayer flag in PayloadStorageConfig. The service is built over three mocks: an
 * attempt counter and the two invoice save services. When the flag is true, the tests expect the
 * SL service to be called once and the DiApi service never. When it is false, they expect the
 * reverse. One test checks that the SL service's return value comes back unchanged as the method's
 * result.
 */
using System.Threading.Tasks;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.Billings;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.BillingInvoices;
using ContractOne.Domain.Helpers.Retry;
using ContractOne.Domain.Settings;
using ContractOne.Domain.Settings.Dtos;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.BillingInstallments;

[TestFixture]
public class BillingInstallmentProcessServiceTests
{
    /// <summary>
    /// Stubbed in Setup to report that the attempt limit has not been reached, so any limit check
    /// in the service allows the first attempt.
    /// </summary>
    private Mock<IAttemptCounter> _attemptCounterMock;
    private Mock<IBillingInvoiceSlService> _billingInvoiceSlServiceMock;
    private Mock<IBillingInvoiceDiApiService> _billingInvoiceDiApiServiceMock;

    /// <summary>
    /// NUnit runs this before every test, so each test gets fresh mocks and Verify counts never
    /// carry over from an earlier test.
    /// </summary>
    [SetUp]
    public void Setup()
    {
        _attemptCounterMock = new Mock<IAttemptCounter>();
        _billingInvoiceSlServiceMock = new Mock<IBillingInvoiceSlService>();
        _billingInvoiceDiApiServiceMock = new Mock<IBillingInvoiceDiApiService>();

        // With Moq's default loose behaviour, an unconfigured bool call would also return false.
        // The explicit setup makes that assumption visible, and changing it here changes every
        // test.
        _attemptCounterMock.Setup(x => x.HasReachedMaxAttempts()).Returns(false);
        _attemptCounterMock.Setup(x => x.Reset());
    }

    /// <summary>
    /// The constructor takes the mocks in this order: attempt counter, SL service, DiApi service.
    /// Passing .Object hands over the mocked instances, so setups added later in a test still
    /// apply.
    /// </summary>
    private BillingInstallmentProcessService CriaSut()
    {
        return new BillingInstallmentProcessService(
            _attemptCounterMock.Object,
            _billingInvoiceSlServiceMock.Object,
            _billingInvoiceDiApiServiceMock.Object);
    }

    /// <summary>
    /// This config differs from CriaConfigDiApi only in useServiceLayer; payload saving is off in
    /// both.
    /// </summary>
    private PayloadStorageConfig CriaConfigServiceLayer()
    {
        return new PayloadStorageConfig(saveServiceLayerPayload: false, serviceLayerPayloadPath: string.Empty, useServiceLayer: true);
    }

    private PayloadStorageConfig CriaConfigDiApi()
    {
        return new PayloadStorageConfig(saveServiceLayerPayload: false, serviceLayerPayloadPath: string.Empty, useServiceLayer: false);
    }

    [Test]
    public async Task SaveSapDocumentsWithRetry_DeveChamarServiceLayerQuandoUseServiceLayerVerdadeiro()
    {
        // An unconfigured interface mock is enough here, because only the instance's identity
        // matters in the later Verify.
        var marketingDocument = new Mock<IMarketingDocument>().Object;
        var billing = new Billing();
        var setting = new Setting();
        var credentials = new ContractOne.Domain.ServiceLayer.ValueObjects.ServiceLayerUserCredentials(
            string.Empty,
            string.Empty);
        var config = CriaConfigServiceLayer();

        // It.IsAny lets the stub match whatever arguments the service forwards. ReturnsAsync is
        // used because the SL save is awaited.
        _billingInvoiceSlServiceMock.Setup(s => s.SaveSapDocument(
            It.IsAny<IMarketingDocument>(),
            It.IsAny<Billing>(),
            It.IsAny<PayloadStorageConfig>(),
            It.IsAny<ContractOne.Domain.ServiceLayer.ValueObjects.ServiceLayerUserCredentials>(),
            It.IsAny<Setting>()))
            .ReturnsAsync(1);

        var sut = CriaSut();

        await sut.SaveSapDocumentsWithRetry(marketingDocument, billing, config, credentials, setting);

        // Matching on the exact objects from the test checks that the service forwards its inputs
        // unchanged. Times.Once holds because the stub succeeds on the first call.
        _billingInvoiceSlServiceMock.Verify(s => s.SaveSapDocument(
            marketingDocument, billing, config, credentials, setting), Times.Once);
    }

    [Test]
    public async Task SaveSapDocumentsWithRetry_NaoDeveChamarDiApiQuandoUseServiceLayerVerdadeiro()
    {
        var marketingDocument = new Mock<IMarketingDocument>().Object;
        var billing = new Billing();
        var setting = new Setting();
        var credentials = new ContractOne.Domain.ServiceLayer.ValueObjects.ServiceLayerUserCredentials(
            string.Empty,
            string.Empty);
        var config = CriaConfigServiceLayer();

        _billingInvoiceSlServiceMock.Setup(s => s.SaveSapDocument(
            It.IsAny<IMarketingDocument>(),
            It.IsAny<Billing>(),
            It.IsAny<PayloadStorageConfig>(),
            It.IsAny<ContractOne.Domain.ServiceLayer.ValueObjects.ServiceLayerUserCredentials>(),
            It.IsAny<Setting>()))
            .ReturnsAsync(1);

        var sut = CriaSut();

        await sut.SaveSapDocumentsWithRetry(marketingDocument, billing, config, credentials, setting);

        // The DiApi save has no credentials parameter, so its Verify matches four arguments, not
        // five.
        _billingInvoiceDiApiServiceMock.Verify(s => s.SaveSapDocument(
            It.IsAny<IMarketingDocument>(),
            It.IsAny<Billing>(),
            It.IsAny<PayloadStorageConfig>(),
            It.IsAny<Setting>()), Times.Never);
    }

    [Test]
    public async Task SaveSapDocumentsWithRetry_DeveChamarDiApiQuandoUseServiceLayerFalso()
    {
        var marketingDocument = new Mock<IMarketingDocument>().Object;
        var billing = new Billing();
        var setting = new Setting();
        var credentials = new ContractOne.Domain.ServiceLayer.ValueObjects.ServiceLayerUserCredentials(
            string.Empty,
            string.Empty);
        var config = CriaConfigDiApi();

        // Returns, not ReturnsAsync, because this save method returns its value directly rather
        // than a task.
        _billingInvoiceDiApiServiceMock.Setup(s => s.SaveSapDocument(
            It.IsAny<IMarketingDocument>(),
            It.IsAny<Billing>(),
            It.IsAny<PayloadStorageConfig>(),
            It.IsAny<Setting>()))
            .Returns(2);

        var sut = CriaSut();

        await sut.SaveSapDocumentsWithRetry(marketingDocument, billing, config, credentials, setting);

        // The credentials built above are absent from this Verify, since the DiApi path never
        // receives them.
        _billingInvoiceDiApiServiceMock.Verify(s => s.SaveSapDocument(
            marketingDocument, billing, config, setting), Times.Once);
    }

    [Test]
    public async Task SaveSapDocumentsWithRetry_NaoDeveChamarServiceLayerQuandoUseServiceLayerFalso()
    {
        var marketingDocument = new Mock<IMarketingDocument>().Object;
        var billing = new Billing();
        var setting = new Setting();
        var credentials = new ContractOne.Domain.ServiceLayer.ValueObjects.ServiceLayerUserCredentials(
            string.Empty,
            string.Empty);
        var config = CriaConfigDiApi();

        _billingInvoiceDiApiServiceMock.Setup(s => s.SaveSapDocument(
            It.IsAny<IMarketingDocument>(),
            It.IsAny<Billing>(),
            It.IsAny<PayloadStorageConfig>(),
            It.IsAny<Setting>()))
            .Returns(2);

        var sut = CriaSut();

        await sut.SaveSapDocumentsWithRetry(marketingDocument, billing, config, credentials, setting);

        // Guards against the service calling both paths when the flag is false.
        _billingInvoiceSlServiceMock.Verify(s => s.SaveSapDocument(
            It.IsAny<IMarketingDocument>(),
            It.IsAny<Billing>(),
            It.IsAny<PayloadStorageConfig>(),
            It.IsAny<ContractOne.Domain.ServiceLayer.ValueObjects.ServiceLayerUserCredentials>(),
            It.IsAny<Setting>()), Times.Never);
    }

    [Test]
    public async Task SaveSapDocumentsWithRetry_DeveRetornarDocEntryDoServiceLayer()
    {
        var marketingDocument = new Mock<IMarketingDocument>().Object;
        var billing = new Billing();
        var setting = new Setting();
        var credentials = new ContractOne.Domain.ServiceLayer.ValueObjects.ServiceLayerUserCredentials(
            string.Empty,
            string.Empty);
        var config = CriaConfigServiceLayer();
        // The value 42 differs from the 1 and 2 stubbed in other tests, so a passing assertion
        // shows that this stub's value really came through.
        var docEntryEsperado = 42;

        _billingInvoiceSlServiceMock.Setup(s => s.SaveSapDocument(
            It.IsAny<IMarketingDocument>(),
            It.IsAny<Billing>(),
            It.IsAny<PayloadStorageConfig>(),
            It.IsAny<ContractOne.Domain.ServiceLayer.ValueObjects.ServiceLayerUserCredentials>(),
            It.IsAny<Setting>()))
            .ReturnsAsync(docEntryEsperado);

        var sut = CriaSut();

        var resultado = await sut.SaveSapDocumentsWithRetry(
            marketingDocument,
            billing,
            config,
            credentials,
            setting);

        // The stub returns 42, and the test expects the method to return that same 42 with no
        // change or wrapping.
        Assert.That(resultado, Is.EqualTo(docEntryEsperado));
    }
}
