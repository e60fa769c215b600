/*
 * Exercises the simple installment billing service's Bill method, with every collaborator replaced
 * by a loose Moq mock and a shared set of fixture entities. Setup wires a default path in which
 * each stubbed lookup returns the entity the next step needs. An apportionment resolves to its
 * measurement and contract, a sequence code, a new billing, company credentials and finally a
 * document entry from the SAP save. Each test changes one piece of that state, runs Bill on one or
 * more documents, and checks the call counts, the installment updates, the currency fields or the
 * error messages it expects.
 */
using Moq;
using NUnit.Framework;
using System.Collections.Generic;
using System.Linq.Expressions;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Common.Helpers;
using ContractOne.Domain.Billings;
using ContractOne.Domain.Billings.BillingLines;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Common;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.Contracts.Classifications.DTOs;
using ContractOne.Domain.CustomerBilling.ContractBilling;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.BillingSimple;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Hists;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Hists;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params;
using ContractOne.Domain.CustomerBilling.ContractBilling.Exceptions;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.InvoiceByBilling;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.InvoiceByDocument;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Exceptions;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Sbo;
using ContractOne.Domain.Settings;
using ContractOne.Domain.Settings.CompanySources;
using ContractOne.Domain.Settings.Dtos;
using ContractOne.Domain.ServiceLayer.ValueObjects;
using ContractOne.Common.Localizations;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

// ReSharper disable InconsistentNaming
namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.BillingInstallments.BillingSimple
{
    /// <summary>
    /// NUnit calls Setup before every test, so each test gets fresh mocks and fresh entity
    /// instances and no state leaks between tests.
    /// </summary>
    [TestFixture]
    public class BillingInstallmentSimpleServiceTests
    {
        /// <summary>
        /// The ids all differ, so a call that swaps two of them fails to match its setup or
        /// verification instead of passing by accident.
        /// </summary>
        private const int ContratoId = 100;
        private const int RateioId = 1;
        private const int MedicaoId = 50;
        private const int FaturamentoId = 900;
        private const int DocEntryNota = 4321;
        private const short SeqCode = 7;
        /// <summary>
        /// A fixed server date lets the billing-creation setup match on an exact date argument.
        /// </summary>
        private static readonly DateTime DataServidor = new DateTime(2026, 10, 5);
        /// <summary>
        /// The payload path only needs to be a real directory; the SAP save that would use it is
        /// mocked.
        /// </summary>
        private static readonly string PastaPayload = Path.GetTempPath();
        /// <summary>
        /// The fields are declared null-forgiving because Setup assigns every one of them before
        /// any test body runs.
        /// </summary>
        private Mock<IServerDate> _serverDateMock = null!;
        private Mock<ISettingService> _settingServiceMock = null!;
        private Mock<IBillingService> _billingServiceMock = null!;
        private Mock<IContractService> _contractServiceMock = null!;
        private Mock<IInstallmentService> _installmentServiceMock = null!;
        private Mock<ITransactionControl> _transactionControlMock = null!;
        private Mock<IMeasurementService> _measurementServiceMock = null!;
        private Mock<IInvoiceByBillingFac> _invoiceByBillingFacMock = null!;
        private Mock<IPercentageCalculator> _percentageCalculatorMock = null!;
        private Mock<IAdministrationSboService> _administrationSboServiceMock = null!;
        private Mock<IBillingInstallmentEntityLoader> _billingInstallmentEntityLoaderMock = null!;
        private Mock<IInvoiceByDocumentCreateService> _invoiceByDocumentCreateServiceMock = null!;
        private Mock<IMeasurementApportionmentService> _measurementApportionmentServiceMock = null!;
        private Mock<IBillingInstallmentProcessService> _billingInstallmentProcessServiceMock = null!;
        private Mock<IBillingInstallmentBillingHistService> _billingInstallmentBillingHistServiceMock = null!;
        private Mock<IMeasurementApportionmentHistPersistenceService> _measurementApportionmentHistPersistenceServiceMock = null!;
        /// <summary>
        /// Because the mocks return these same instances, a test can mutate them before or after
        /// CriaSut and the service still sees the change.
        /// </summary>
        private Setting _setting = null!;
        private Contract _contract = null!;
        private MeasurementApportionment _msrApp = null!;
        private Measurement _measurement = null!;
        private Billing _billing = null!;
        private ServiceLayerUserCredentials _credentials = null!;

        [SetUp]
        public void Setup()
        {
            // Loose mocks answer any call that has no setup with a default value instead of
            // throwing, so each test only stubs what its path needs.
            _serverDateMock = new Mock<IServerDate>(MockBehavior.Loose);
            _settingServiceMock = new Mock<ISettingService>(MockBehavior.Loose);
            _billingServiceMock = new Mock<IBillingService>(MockBehavior.Loose);
            _contractServiceMock = new Mock<IContractService>(MockBehavior.Loose);
            _installmentServiceMock = new Mock<IInstallmentService>(MockBehavior.Loose);
            _transactionControlMock = new Mock<ITransactionControl>(MockBehavior.Loose);
            _measurementServiceMock = new Mock<IMeasurementService>(MockBehavior.Loose);
            _invoiceByBillingFacMock = new Mock<IInvoiceByBillingFac>(MockBehavior.Loose);
            _percentageCalculatorMock = new Mock<IPercentageCalculator>(MockBehavior.Loose);
            _administrationSboServiceMock = new Mock<IAdministrationSboService>(MockBehavior.Loose);
            _billingInstallmentEntityLoaderMock = new Mock<IBillingInstallmentEntityLoader>(MockBehavior.Loose);
            _invoiceByDocumentCreateServiceMock = new Mock<IInvoiceByDocumentCreateService>(MockBehavior.Loose);
            _measurementApportionmentServiceMock = new Mock<IMeasurementApportionmentService>(MockBehavior.Loose);
            _billingInstallmentProcessServiceMock = new Mock<IBillingInstallmentProcessService>(MockBehavior.Loose);
            _billingInstallmentBillingHistServiceMock = new Mock<IBillingInstallmentBillingHistService>(MockBehavior.Loose);
            _measurementApportionmentHistPersistenceServiceMock = new Mock<IMeasurementApportionmentHistPersistenceService>(MockBehavior.Loose);

            // UseServiceLayer and SaveServiceLayerPayload are on by default; NotGenerateDocSap and
            // BillingSystemCurrency stay false until a test sets them.
            _setting = new Setting
            {
                SaveServiceLayerPayload = true,
                ServiceLayerPayloadPath = PastaPayload,
                UseServiceLayer = true,
            };

            // CompanyId must stay 3 to match the credential lookup below, and Currency "BRL"
            // equals the system currency, so the default path needs no exchange rate.
            _contract = new Contract
            {
                Id = ContratoId,
                CompanyId = 3,
                Currency = "BRL"
            };

            // An Enable status lets the apportionment pass the billing check; one test sets it to
            // Blocked to trigger the error path.
            _msrApp = new MeasurementApportionment
            {
                Id = RateioId,
                ContractId = ContratoId,
                MeasurementId = MedicaoId,
                StatusEnum = MeasurementApportionmentStatusEnum.Enable,
            };

            // OpenForApportionment is the non-cancelled state used by default; one test sets it to
            // Canceled.
            _measurement = new Measurement
            {
                Id = MedicaoId,
                ContractId = ContratoId,
                StatusEnum = MeasurementStatusEnum.OpenForApportionment,
            };

            // The single line points at the measurement, which links the billing back to the
            // installments looked up by MedicaoId.
            _billing = new Billing
            {
                Id = FaturamentoId,
                Lines = new List<BillingLine>
                {
                    new BillingLine { MeasurementId = MedicaoId }
                }
            };

            // The user name of these credentials is what the history verifications expect as the
            // user argument.
            _credentials = new ServiceLayerUserCredentials("user", "pwd");

            // The SBO system currency "BRL" is what the currency tests expect to be copied into
            // DocCurrency.
            _administrationSboServiceMock
                .Setup(s => s.GetAdministrationSbo())
                .Returns(new AdministrationSbo { SysCurrncy = "BRL" });

            _settingServiceMock
                .Setup(s => s.Get())
                .Returns(_setting);

            _serverDateMock
                .Setup(s => s.GetServerDate())
                .Returns(DataServidor);

            _contractServiceMock
                .Setup(s => s.Get(ContratoId))
                .Returns(_contract);

            _measurementApportionmentServiceMock
                .Setup(s => s.Get(RateioId))
                .Returns(_msrApp);

            _measurementServiceMock
                .Setup(s => s.Get(MedicaoId))
                .Returns(_measurement);

            // Future-delivery invoicing is allowed by default.
            _billingInstallmentEntityLoaderMock
                .Setup(s => s.GetClassificationAllowFutureDeliveyInvoiceDTO(_contract))
                .Returns(new ClassificationAllowFutureDeliveyInvoiceDTO { AllowFutureDeliveyInvoice = true });

            // The sequence code returned here, 7, is the exact value the billing-creation setup
            // below expects.
            _billingInstallmentEntityLoaderMock
                .Setup(s => s.GetSeqCodeToBill(_msrApp))
                .Returns(SeqCode);

            // Keyed on company id 3, the contract's CompanyId; these credentials flow on into the
            // document builder, the SAP save and the history calls.
            _billingInstallmentEntityLoaderMock
                .Setup(s => s.GetCompanySourceCredentialDto(3))
                .Returns(new CompanySourceCredentialDto
                {
                    BusinessPlaceId = 8,
                    ServiceLayerUserCredentials = _credentials,
                });

            // Returns the fixture billing only for these exact arguments, including true as the
            // last one; any other arguments get the loose default.
            _billingServiceMock
                .Setup(s => s.CreateBillingByMsrApportionment(_msrApp, SeqCode, DataServidor, true))
                .Returns(_billing);

            // Returning the mock itself means calls made on the started transaction are recorded
            // on the same mock.
            _transactionControlMock
                .Setup(t => t.StartTrans())
                .Returns(_transactionControlMock.Object);

            // No installments by default; tests that inspect installments replace this setup.
            _installmentServiceMock
                .Setup(s => s.GetInstalmentsByMeasurement(MedicaoId))
                .Returns(new List<Installment>());

            // Matches any document and payload configuration but requires the fixture billing,
            // credentials and setting, and yields 4321 as the new document entry.
            _billingInstallmentProcessServiceMock
                .Setup(s => s.SaveSapDocumentsWithRetry(
                    It.IsAny<IMarketingDocument>(),
                    _billing,
                    It.IsAny<PayloadStorageConfig>(),
                    _credentials,
                    _setting))
                .ReturnsAsync(DocEntryNota);
        }

        /// <summary>
        /// With no documents, Bill produces no messages at all.
        /// </summary>
        [Test]
        public async Task Bill_DeveRetornarRespostaVazia_QuandoListaDeDocumentosForVazia()
        {
            var sut = CriaSut();

            var resultado = await sut.Bill(documentos: CriaDocumentos());

            Assert.That(resultado.result, Is.Empty);
        }

        /// <summary>
        /// Expects the Invoice billing type to build the document through the factory and save it
        /// with SaveBillingDocument. The retrying SAP save should not be used, and the marketing
        /// document history should be written once.
        /// </summary>
        [Test]
        public async Task Bill_DeveGerarNotaPeloFaturamento_QuandoRateioNaoPossuirPedidoDeVenda()
        {
            var sut = CriaSut();
            var nota = new MarketingDocument();
            _billing.DoctypeEnum = BillingDocTypeEnum.Invoice;
            // Clears calls recorded so far, including any made while building the service, so each
            // Times count covers only calls made by Bill.
            _billingInstallmentBillingHistServiceMock.Invocations.Clear();
            _billingInstallmentProcessServiceMock.Invocations.Clear();

            // One installment with DocEntry 0 stands for a measurement with no existing document.
            _installmentServiceMock
                .Setup(s => s.GetInstalmentsByMeasurement(MedicaoId))
                .Returns(new List<Installment>
                {
                    new() { DocEntry = 0 }
                });

            _invoiceByBillingFacMock
                .Setup(f => f.Builder(_billing, BillingDocTypeEnum.Invoice, _credentials))
                .Returns(nota);

            var resultado = await sut.Bill(documentos: CriaDocumentos((RateioId, ContratoId)));

            _invoiceByBillingFacMock.Verify(f => f.Builder(_billing, BillingDocTypeEnum.Invoice, _credentials), Times.Once);
            _billingInstallmentProcessServiceMock.Verify(s => s.SaveBillingDocument(nota, _setting, _credentials), Times.Once);
            _billingInstallmentProcessServiceMock.Verify(s => s.UpdateBillingInMeasurement(_billing, _installmentServiceMock.Object, _measurementServiceMock.Object), Times.Once);
            _billingInstallmentProcessServiceMock.Verify(
                s => s.SaveSapDocumentsWithRetry(nota, _billing, It.IsAny<PayloadStorageConfig>(), _credentials, _setting),
                Times.Never);
            // The history takes the apportionment id before the contract id; both are ints, so
            // swapping them would still compile but would no longer match.
            _billingInstallmentBillingHistServiceMock.Verify(
                s => s.SaveMarketingDocumentHist(nota, RateioId, ContratoId, _credentials.UserName, _setting),
                Times.Once);

            Assert.That(resultado.DocumentBilled, Is.EqualTo(1));
        }

        /// <summary>
        /// Same flow as the invoice test, but the SalesOrder billing type must reach the factory
        /// and still end in one SaveBillingDocument call.
        /// </summary>
        [Test]
        public async Task Bill_DeveGerarNotaPeloPedidoDeVenda_QuandoRateioPossuirPedidoDeVenda()
        {
            var sut = CriaSut();
            var nota = new MarketingDocument();
            _billing.DoctypeEnum = BillingDocTypeEnum.SalesOrder;
            _billingInstallmentBillingHistServiceMock.Invocations.Clear();
            _billingInstallmentProcessServiceMock.Invocations.Clear();

            _installmentServiceMock
                .Setup(s => s.GetInstalmentsByMeasurement(MedicaoId))
                .Returns(new List<Installment>
                {
                    new() { DocEntry = 0 }
                });

            _invoiceByBillingFacMock
                .Setup(f => f.Builder(_billing, BillingDocTypeEnum.SalesOrder, _credentials))
                .Returns(nota);

            var resultado = await sut.Bill(documentos: CriaDocumentos((RateioId, ContratoId)));

            _invoiceByBillingFacMock.Verify(f => f.Builder(_billing, BillingDocTypeEnum.SalesOrder, _credentials), Times.Once);
            _billingInstallmentProcessServiceMock.Verify(s => s.SaveBillingDocument(nota, _setting, _credentials), Times.Once);
            _billingInstallmentProcessServiceMock.Verify(s => s.UpdateBillingInMeasurement(_billing, _installmentServiceMock.Object, _measurementServiceMock.Object), Times.Once);
            _billingInstallmentProcessServiceMock.Verify(
                s => s.SaveSapDocumentsWithRetry(nota, _billing, It.IsAny<PayloadStorageConfig>(), _credentials, _setting),
                Times.Never);
            _billingInstallmentBillingHistServiceMock.Verify(
                s => s.SaveMarketingDocumentHist(nota, RateioId, ContratoId, _credentials.UserName, _setting),
                Times.Once);

            Assert.That(resultado.DocumentBilled, Is.EqualTo(1));
        }

        /// <summary>
        /// Expects every installment of the measurement to be given the new document entry and the
        /// billing id, and then saved together in one UpdateRange call.
        /// </summary>
        [Test]
        public async Task Bill_DeveAtualizarDocEntryDasParcelas_QuandoNotaForGerada()
        {
            var sut = CriaSut();
            _installmentServiceMock.Invocations.Clear();
            // The Transfer installment and the old entries 9999 and 8888 show that DocType,
            // DocEntry and FaturamentoId are overwritten whatever they held before.
            var instalments = new List<Installment>
            {
                new() { Id = 10, DocType = DocTypeEnum.Doc, DocEntry = 9999 },
                new() { Id = 11, DocType = DocTypeEnum.Transfer, DocEntry = 8888 }
            };

            _installmentServiceMock
                .Setup(s => s.GetInstalmentsByMeasurement(MedicaoId))
                .Returns(instalments);

            await sut.Bill(documentos: CriaDocumentos((RateioId, ContratoId)));

            // 4321 is the entry returned by the SAP save mocked in Setup, so this also shows that
            // the default path goes through SaveSapDocumentsWithRetry.
            Assert.That(instalments[0].DocEntry, Is.EqualTo(DocEntryNota));
            Assert.That(instalments[0].DocType, Is.EqualTo(DocTypeEnum.Doc));
            Assert.That(instalments[0].FaturamentoId, Is.EqualTo(FaturamentoId));
            Assert.That(instalments[1].DocEntry, Is.EqualTo(DocEntryNota));
            Assert.That(instalments[1].DocType, Is.EqualTo(DocTypeEnum.Doc));
            Assert.That(instalments[1].FaturamentoId, Is.EqualTo(FaturamentoId));
            // The list instance is the one returned by the mock, so Verify matches it by
            // reference.
            _installmentServiceMock.Verify(s => s.UpdateRange(instalments), Times.Once);
        }

        /// <summary>
        /// With NotGenerateDocSap set, the document still counts as billed but no SAP save is
        /// attempted.
        /// </summary>
        [Test]
        public async Task Bill_NaoDeveGerarDocumentoNoSap_QuandoNotGenerateDocSapForVerdadeiro()
        {
            _setting.NotGenerateDocSap = true;
            var sut = CriaSut();

            var resultado = await sut.Bill(documentos: CriaDocumentos((RateioId, ContratoId)));

            Assert.That(resultado.DocumentBilled, Is.EqualTo(1));

            _billingInstallmentProcessServiceMock.Verify(
                s => s.SaveSapDocumentsWithRetry(
                    It.IsAny<IMarketingDocument>(),
                    _billing,
                    It.IsAny<PayloadStorageConfig>(),
                    _credentials,
                    _setting),
                Times.Never);
        }

        /// <summary>
        /// A cancelled measurement yields one error message grouped under the apportionment id, and
        /// the service never reaches billing creation.
        /// </summary>
        [Test]
        public async Task Bill_DeveAdicionarErro_QuandoMedicaoEstiverCancelada()
        {
            _measurement.StatusEnum = MeasurementStatusEnum.Canceled;
            var sut = CriaSut();

            var resultado = await sut.Bill(documentos: CriaDocumentos((RateioId, ContratoId)));

            Assert.That(resultado.result, Has.Count.EqualTo(1));
            Assert.That(resultado.result[0].type, Is.EqualTo(MessageType.Error.ToString()));
            // The expected title wraps the exception's own message, so a change to that exception
            // text is picked up here automatically.
            Assert.That(resultado.result[0].title, Is.EqualTo(MensagemDeErro(ContratoId, RateioId, new MeasurementCanceledBillingException(ContratoId).Message)));
            Assert.That(resultado.result[0].group, Is.EqualTo(RateioId.ToString()));
            _billingServiceMock.Verify(
                s => s.CreateBillingByMsrApportionment(It.IsAny<MeasurementApportionment>(), It.IsAny<short>(), It.IsAny<DateTime>(), It.IsAny<bool>()),
                Times.Never);
        }

        /// <summary>
        /// A blocked apportionment yields one error built from
        /// MeasurementApportionmentIsUnavailableForBillingException, and no SAP save is attempted.
        /// </summary>
        [Test]
        public async Task Bill_DeveAdicionarErro_QuandoRateioNaoEstiverLiberadoParaFaturamento()
        {
            _msrApp.StatusEnum = MeasurementApportionmentStatusEnum.Blocked;
            var sut = CriaSut();

            // Clears calls made before Bill so the Never check covers only calls made by Bill.
            _billingInstallmentProcessServiceMock.Invocations.Clear();

            var resultado = await sut.Bill(documentos: CriaDocumentos((RateioId, ContratoId)));

            Assert.That(resultado.result, Has.Count.EqualTo(1));
            Assert.That(resultado.result[0].type, Is.EqualTo(MessageType.Error.ToString()));
            Assert.That(resultado.result[0].title, Is.EqualTo(MensagemDeErro(ContratoId, RateioId, new MeasurementApportionmentIsUnavailableForBillingException(_msrApp).Message)));
            Assert.That(resultado.result[0].group, Is.EqualTo(RateioId.ToString()));
            _billingInstallmentProcessServiceMock.Verify(
                s => s.SaveSapDocumentsWithRetry(It.IsAny<IMarketingDocument>(), It.IsAny<Billing>(), It.IsAny<PayloadStorageConfig>(), It.IsAny<ServiceLayerUserCredentials>(), It.IsAny<Setting>()),
                Times.Never);
        }

        /// <summary>
        /// When the SAP save throws, the exception message becomes the error title. The billing
        /// history is saved once and the marketing document history is never written.
        /// </summary>
        [Test]
        public async Task Bill_DeveSalvarHistoricoDoFaturamento_QuandoGeracaoDaNotaNoSapFalhar()
        {
            var sut = CriaSut();

            // This setup replaces the Setup one for the same arguments, so the save throws instead
            // of returning 4321.
            _billingInstallmentProcessServiceMock
                .Setup(s => s.SaveSapDocumentsWithRetry(It.IsAny<IMarketingDocument>(), _billing, It.IsAny<PayloadStorageConfig>(), _credentials, _setting))
                .ThrowsAsync(new InvalidOperationException("Erro SAP"));

            var resultado = await sut.Bill(documentos: CriaDocumentos((RateioId, ContratoId)));

            Assert.That(resultado.result, Has.Count.EqualTo(1));
            Assert.That(resultado.result[0].type, Is.EqualTo(MessageType.Error.ToString()));
            Assert.That(resultado.result[0].title, Is.EqualTo(MensagemDeErro(ContratoId, RateioId, "Erro SAP")));
            Assert.That(resultado.result[0].group, Is.EqualTo(RateioId.ToString()));

            // Unlike the marketing document history, the billing history takes the contract id
            // before the apportionment id.
            _billingInstallmentBillingHistServiceMock.Verify(
                s => s.SaveBillingHist(_billing, ContratoId, RateioId, _credentials.UserName, It.IsAny<string>(), _setting),
                Times.Once);

            _billingInstallmentBillingHistServiceMock.Verify(
                s => s.SaveMarketingDocumentHist(It.IsAny<IMarketingDocument>(), RateioId, ContratoId, It.IsAny<string>(), _setting),
                Times.Never);
        }

        /// <summary>
        /// A failure thrown by the apportionment service's billing step is reported as an error and
        /// recorded once in the apportionment history.
        /// </summary>
        [Test]
        public async Task Bill_DeveSalvarHistoricoDoRateio_QuandoPersistenciaDoFaturamentoFalhar()
        {
            var erro = new InvalidOperationException("falha no faturamento");
            var sut = CriaSut();

            // ThrowsAsync makes the returned task fault, so the error only surfaces when the
            // service awaits it.
            _measurementApportionmentServiceMock
                .Setup(s => s.CreateBillingByMsrApportionment(_msrApp, SeqCode, DataServidor))
                .ThrowsAsync(erro);

            var resultado = await sut.Bill(documentos: CriaDocumentos((RateioId, ContratoId)));

            Assert.That(resultado.result, Has.Count.EqualTo(1));
            Assert.That(resultado.result[0].type, Is.EqualTo(MessageType.Error.ToString()));
            Assert.That(resultado.result[0].title, Is.EqualTo(MensagemDeErro(ContratoId, RateioId, erro.Message)));
            Assert.That(resultado.result[0].group, Is.EqualTo(RateioId.ToString()));

            _billingInstallmentBillingHistServiceMock.Verify(
                s => s.SaveMeasurementApportionmentHist(_msrApp, It.IsAny<string>()),
                Times.Once);
        }

        /// <summary>
        /// When both the setting and the contract bill in the system currency and the contract uses
        /// USD, the billing is switched to BRL at the looked-up rate, 5.25.
        /// </summary>
        [Test]
        public async Task Bill_DeveAplicarTaxaDeCambio_QuandoContratoFaturarEmMoedaDoSistemaComMoedaDiferente()
        {
            _setting.BillingSystemCurrency = true;
            _contract.BillinginSystemCurrency = true;
            _contract.Currency = "USD";

            // The rate is looked up by the contract currency code, so this stub only answers for
            // "USD".
            _billingInstallmentEntityLoaderMock
                .Setup(s => s.GetCurrencyRate("USD"))
                .Returns(new CurrencyRate { Rate = 5.25m });

            var sut = CriaSut();
            await sut.Bill(documentos: CriaDocumentos((RateioId, ContratoId)), isDocFinalForSap: true);

            Assert.That(_billing.DocCurrency, Is.EqualTo("BRL"));
            Assert.That(_billing.Rate, Is.EqualTo(5.25m));
        }

        /// <summary>
        /// With contract and system currency both "BRL", the rate is 1 and no rate lookup takes
        /// place.
        /// </summary>
        [Test]
        public async Task Bill_DeveUsarTaxaUm_QuandoMoedaDoContratoForIgualAMoedaDoSistema()
        {
            _setting.BillingSystemCurrency = true;
            _contract.BillinginSystemCurrency = true;
            var sut = CriaSut();

            await sut.Bill(documentos: CriaDocumentos((RateioId, ContratoId)), isDocFinalForSap: true);

            Assert.That(_billing.DocCurrency, Is.EqualTo("BRL"));
            Assert.That(_billing.Rate, Is.EqualTo(decimal.One));
            _billingInstallmentEntityLoaderMock.Verify(s => s.GetCurrencyRate(It.IsAny<string>()), Times.Never);
        }

        /// <summary>
        /// When the contract does not bill in the system currency, the billing keeps the defaults
        /// of a new Billing: a null currency and a zero rate.
        /// </summary>
        [Test]
        public async Task Bill_NaoDeveAlterarMoedaDoFaturamento_QuandoContratoNaoFaturarEmMoedaDoSistema()
        {
            _setting.BillingSystemCurrency = true;
            _contract.BillinginSystemCurrency = false;
            var sut = CriaSut();

            await sut.Bill(documentos: CriaDocumentos((RateioId, ContratoId)), isDocFinalForSap: true);

            Assert.That(_billing.DocCurrency, Is.Null);
            Assert.That(_billing.Rate, Is.EqualTo(decimal.Zero));
        }

        /// <summary>
        /// Of two documents the second fails, yet processing goes on. Only one error is reported,
        /// progress is reported after each document, and one apportionment history entry is saved.
        /// </summary>
        [Test]
        public async Task Bill_DeveInformarProgressoEContinuar_QuandoUmDosDocumentosFalhar()
        {
            var progresso = new List<int>();
            var sut = CriaSut();

            // Throws only for the apportionment with id 2. The service is expected to load that
            // second apportionment through the apportionment service, whose loose mock has no
            // setup for that id.
            _billingServiceMock
                .Setup(s => s.CreateBillingByMsrApportionment(It.Is<MeasurementApportionment>(r => r.Id == (RateioId + 1)), It.IsAny<short>(), It.IsAny<DateTime>(), It.IsAny<bool>()))
                .Throws(new InvalidOperationException("Erro inesperado"));

            var resultado = await sut.Bill(
                reportProgress: progresso.Add,
                documentos: CriaDocumentos((RateioId, ContratoId), (RateioId + 1, ContratoId)));

            Assert.That(resultado.result, Has.Count.EqualTo(1));
            Assert.That(resultado.result[0].type, Is.EqualTo(MessageType.Error.ToString()));
            Assert.That(resultado.result[0].title, Is.EqualTo(MensagemDeErro(ContratoId, RateioId + 1, "Erro inesperado")));
            Assert.That(resultado.result[0].group, Is.EqualTo((RateioId + 1).ToString()));
            // Progress is the percentage of documents handled so far: 1 of 2 gives 50 and 2 of 2
            // gives 100, and the failed document still counts.
            Assert.That(progresso, Is.EqualTo(new[] { 50, 100 }));
            _measurementApportionmentHistPersistenceServiceMock.Verify(s => s.Save(It.IsAny<MeasurementApportionmentHist>()), Times.Once);
        }

        /// <summary>
        /// The argument order must follow the service constructor. The calc params builder is a
        /// real instance, not a mock.
        /// </summary>
        private BillingInstallmentSimpleService CriaSut() => new
        (
            _serverDateMock.Object,
            _settingServiceMock.Object,
            _billingServiceMock.Object,
            _contractServiceMock.Object,
            _installmentServiceMock.Object,
            _transactionControlMock.Object,
            _measurementServiceMock.Object,
            _invoiceByBillingFacMock.Object,
            _percentageCalculatorMock.Object,
            _administrationSboServiceMock.Object,
            new BillingCalcParams.BillingCalcParamsBuilder(),
            _billingInstallmentEntityLoaderMock.Object,
            _invoiceByDocumentCreateServiceMock.Object,
            _measurementApportionmentServiceMock.Object,
            _billingInstallmentProcessServiceMock.Object,
            _billingInstallmentBillingHistServiceMock.Object,
            _measurementApportionmentHistPersistenceServiceMock.Object
        );

        /// <summary>
        /// Turns (id, contract id) pairs into documents to bill; with no pairs the list is empty.
        /// </summary>
        private static List<DocumentToBillDto> CriaDocumentos(params (int Id, int ContractId)[] documentos)
            => documentos
                .Select(d => new DocumentToBillDto { Id = d.Id, ContractId = d.ContractId })
                .ToList();

        /// <summary>
        /// Builds the expected error title through the same i18n format call, so the tests compare
        /// against whatever the localization produces rather than a fixed string.
        /// </summary>
        private static string MensagemDeErro(int contractId, int documentId, string mensagem)
            => "Contrato: {0} | Documento: {1} - {2}".i18n(contractId, documentId, mensagem);
    }
}
