/*
 * Tests BillingInstallmentSapGenerationService.ProcessBillingBySapGenerationRule with NUnit and
 * Moq, with every collaborator mocked and rebuilt before each test. Each test builds a billing,
 * billing parameters and a SapBillingContext, runs the method once, then checks the billing's
 * state and which mocked calls happened. When NotGenerateDocSap is true, the billing must be
 * marked payment-provisioned with no SAP save. When it is false, the document from the invoice
 * factory goes through the retrying save, and the returned entry is stamped on the billing and
 * installments inside one completed transaction.
 */
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments;
using static ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params.BillingInstallmentParams;
using ContractOne.Domain.Billings;

using Moq;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params;
using static ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params.BillingCalcParams;
using ContractOne.Domain.Settings.Dtos;
using ContractOne.Domain.ServiceLayer.ValueObjects;
using ContractOne.Domain.Settings;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.InvoiceByBilling;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.InvoiceByDocument;
using ContractOne.Domain.Integrity;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.BillingInstallments
{
    [TestFixture]
    public class BillingInstallmentSapGenerationServiceTests
    {
        /// <summary>
        /// Fresh mocks for each test keep Times.Once and Times.Never counts from carrying over
        /// between tests.
        /// </summary>
        private Mock<IBillingService> _billingServiceMock;
        private Mock<IInstallmentService> _installmentServiceMock;
        private Mock<ITransactionControl> _transactionControlMock;
        private Mock<IInvoiceByBillingFac> _invoiceByBillingFacMock;
        private Mock<IMeasurementApportionmentService> _measurementApportionmentServiceMock;
        private Mock<IInvoiceByDocumentGroupCreateService> _invoiceByDocumentGroupCreateServiceMock;
        private Mock<IBillingInstallmentProcessService> _billingInstallmentProcessServiceMock;

        [SetUp]
        public void Setup()
        {
            _billingServiceMock = new Mock<IBillingService>();
            _installmentServiceMock = new Mock<IInstallmentService>();
            _transactionControlMock = new Mock<ITransactionControl>();
            _invoiceByBillingFacMock = new Mock<IInvoiceByBillingFac>();
            _measurementApportionmentServiceMock = new Mock<IMeasurementApportionmentService>();
            _invoiceByDocumentGroupCreateServiceMock = new Mock<IInvoiceByDocumentGroupCreateService>();
            _billingInstallmentProcessServiceMock = new Mock<IBillingInstallmentProcessService>();
            // StartTrans hands back the same mock, so Complete() called on the started transaction
            // is recorded here, where the second test verifies it.
            _transactionControlMock.Setup(t => t.StartTrans()).Returns(_transactionControlMock.Object);
        }

        /// <summary>
        /// The arguments follow the service's constructor order, and each call wraps the mocks as
        /// they stand after the test's own setups.
        /// </summary>
        private BillingInstallmentSapGenerationService CriaSut() =>
            new(
                _billingServiceMock.Object,
                _installmentServiceMock.Object,
                _transactionControlMock.Object,
                _invoiceByBillingFacMock.Object,
                _measurementApportionmentServiceMock.Object,
                _invoiceByDocumentGroupCreateServiceMock.Object,
                _billingInstallmentProcessServiceMock.Object);

        /// <summary>
        /// With no setups on the save or the factories, any call to them returns Moq's defaults;
        /// the test proves that the save is not reached at all.
        /// </summary>
        [Test]
        public async Task ProcessBillingBySapGenerationRule_DeveProvisionarPagamentoSemGerarDocumento_QuandoFlagNotGenerateDocSapForVerdadeira()
        {
            var billing = new Billing();
            var billingParams = new BillingInstallmentParamBuilder()
                .SetNotGenerateDocSap(true)
                .Build();

            // The context is positional: setting, contract, an integer that the third test expects
            // to reach the invoice factory unchanged, calc params, apportionments (none here),
            // payload storage, credentials and an integer list.
            var sapCtx = new IBillingInstallmentSapGenerationService.SapBillingContext(
                new Setting(),
                new Contract(),
                1,
                new BillingCalcParamsBuilder().Build(),
                [],
                new PayloadStorageConfig(false, string.Empty, false),
                new ServiceLayerUserCredentials("user", "pwd"),
                [1]);

            var sut = CriaSut();

            await sut.ProcessBillingBySapGenerationRule(billingParams, billing, sapCtx);

            Assert.That(billing.IsStatusPaymentProvisioned(), Is.True);
            // One Update of the billing is still expected on this path, even though no document is
            // created.
            _billingServiceMock.Verify(s => s.Update(billing), Times.Once);
            _billingInstallmentProcessServiceMock.Verify(s =>
                s.SaveSapDocumentsWithRetry(
                    It.IsAny<IMarketingDocument>(),
                    It.IsAny<Billing>(),
                    It.IsAny<PayloadStorageConfig>(),
                    It.IsAny<ServiceLayerUserCredentials>(),
                    It.IsAny<Setting>()),
                Times.Never);
        }

        /// <summary>
        /// Once the SAP document is saved, the related entities are updated exactly once, inside one
        /// completed transaction: the billing (payment provisioned, with the document's entry), the
        /// installments of the measurements and the apportionments.
        /// </summary>
        [Test]
        public async Task ProcessBillingBySapGenerationRule_DeveAtualizarEntidadesRelacionadas_QuandoDocumentoSapForGerado()
        {
            var billing = new Billing();
            var installment = new Installment();
            var apportionment = new MeasurementApportionment();
            // NotGenerateDocSap is false, so the SAP save path is taken.
            var billingParams = new BillingInstallmentParamBuilder()
                .SetNotGenerateDocSap(false)
                .Build();
            var sapCtx = new IBillingInstallmentSapGenerationService.SapBillingContext(
                new Setting(),
                new Contract(),
                1,
                new BillingCalcParamsBuilder().Build(),
                [apportionment],
                new PayloadStorageConfig(false, string.Empty, false),
                new ServiceLayerUserCredentials("user", "pwd"),
                [1]);
            // Matches only this billing instance. The invoice factory has no setup, so the
            // document it passes is Moq's null, which It.IsAny still accepts. The 123 returned is
            // the entry the asserts below trace onto the billing and the installment.
            _billingInstallmentProcessServiceMock.Setup(s =>
                s.SaveSapDocumentsWithRetry(
                    It.IsAny<IMarketingDocument>(),
                    billing,
                    It.IsAny<PayloadStorageConfig>(),
                    It.IsAny<ServiceLayerUserCredentials>(),
                    It.IsAny<Setting>()))
                .ReturnsAsync(123);
            // Every lookup by measurement ids returns this one installment, so it is the only
            // installment that can be given the entry and updated.
            _installmentServiceMock.Setup(s => s.GetInstallmentsByMeasurementIds(It.IsAny<IEnumerable<int>>()))
                .Returns([installment]);

            var sut = CriaSut();

            await sut.ProcessBillingBySapGenerationRule(billingParams, billing, sapCtx);

            Assert.That(billing.IsStatusPaymentProvisioned(), Is.True);
            Assert.That(billing.DocEntry, Is.EqualTo(123));
            Assert.That(installment.DocEntry, Is.EqualTo(123));
            _billingServiceMock.Verify(s => s.Update(billing), Times.Once);
            _installmentServiceMock.Verify(s => s.Update(installment), Times.Once);
            _measurementApportionmentServiceMock.Verify(s => s.Update(apportionment), Times.Once);
            // A single Complete shows that all three updates ran in one committed transaction
            // rather than one per entity.
            _transactionControlMock.Verify(t => t.Complete(), Times.Once);
        }

        /// <summary>
        /// A billing with no sales order attached is invoiced from the billing itself: the invoice
        /// factory's document, that same instance, must be handed to the retrying save.
        /// </summary>
        [Test]
        public async Task ProcessBillingBySapGenerationRule_DeveGerarNotaPeloFaturamento_QuandoFaturamentoNaoPossuirPedido()
        {
            var billing = new Billing();
            var marketingDocument = new MarketingDocument();
            var setting = new Setting();
            var contract = new Contract();
            var billCalcParams = new BillingCalcParamsBuilder().Build();

            // The setup matches only this billing, contract, setting, branch and parameters. Any
            // other arguments get Moq's default null instead of the document, and the save
            // verification then fails.
            _invoiceByBillingFacMock
                .Setup(f => f.GetInvoiceFromBilling(billing, contract, setting, 1, billCalcParams))
                .Returns(marketingDocument);
            // No installments come back, so only the choice of invoice source and the save
            // arguments matter here.
            _installmentServiceMock.Setup(s => s.GetInstallmentsByMeasurementIds(It.IsAny<IEnumerable<int>>()))
                .Returns([]);

            var billingParams = new BillingInstallmentParamBuilder()
                .SetNotGenerateDocSap(false)
                .Build();

            var sapCtx = new IBillingInstallmentSapGenerationService.SapBillingContext(
                setting,
                contract,
                1,
                billCalcParams,
                [],
                new PayloadStorageConfig(false, string.Empty, false),
                new ServiceLayerUserCredentials("user", "pwd"),
                [1]);

            var sut = CriaSut();

            await sut.ProcessBillingBySapGenerationRule(billingParams, billing, sapCtx);

            // The save must get the exact document instance from the factory and the same setting
            // object that was put in the context.
            _billingInstallmentProcessServiceMock.Verify(s =>
                s.SaveSapDocumentsWithRetry(
                    marketingDocument,
                    billing,
                    It.IsAny<PayloadStorageConfig>(),
                    It.IsAny<ServiceLayerUserCredentials>(),
                    setting),
                Times.Once);
            // The document-group invoice path must not run when the billing itself supplies the
            // invoice.
            _invoiceByDocumentGroupCreateServiceMock.Verify(s => s.GetInvoiceFromDocument(
                It.IsAny<Billing>(), It.IsAny<Contract>(), It.IsAny<Setting>(), It.IsAny<int>(), It.IsAny<IBillingCalcParams>()), Times.Never);
        }
    }
}
