/*
 * Tests BillingInstallmentGroupService.Bill using Moq doubles for every collaborator except the
 * calc params builder, which is a real instance. Each test builds the service through CriaSut and
 * passes in documents made by CriaDocumento. It then checks the response's Success flag, billed
 * ids and error list, or verifies calls on the mocks. The cases cover grouping (by card code, and
 * by contract only when documents carry the grouping flag), progress reporting, diverting
 * unflagged documents to simple billing, and history writes when apportionments are not released
 * or SAP generation throws.
 */
using ContractOne.Common.Extentions;
using ContractOne.Common.Helpers;
using ContractOne.Domain.Billings;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Common;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.CustomerBilling.ContractBilling;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.BillingGroup;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.BillingSimple;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Hists;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params;
using ContractOne.Domain.CustomerBilling.ContractBilling.Exceptions;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Hists;
using ContractOne.Domain.Exceptions;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.ServiceLayer.ValueObjects;
using ContractOne.Domain.Settings;
using Moq;
using NUnit.Framework;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using static ContractOne.Common.Localizations.LanguageExtension;
using It = Moq.It;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.BillingInstallments.BillingGroup
{
    [TestFixture]
    public class BillingInstallmentGroupServiceTests
    {
        /// <summary>
        /// Ids and the sequence code that assertions compare against the response, the SAP context
        /// and history calls; FaturamentoId is the billing id a successful group is expected to
        /// report.
        /// </summary>
        private const int ContratoId = 100;
        private const int MedicaoId = 50;
        private const int FaturamentoId = 900;
        private const short SeqCode = 7;

        /// <summary>
        /// Fixed server date: the history verifications match this exact value, so the server date
        /// mock is expected to return it.
        /// </summary>
        private static readonly DateTime DataServidor = new DateTime(2026, 10, 5);
        private static readonly string PastaPayload = Path.GetTempPath();

        private Mock<IServerDate> _serverDateMock;
        private Mock<ISettingService> _settingServiceMock;
        private Mock<IContractService> _contractServiceMock;
        private Mock<IBillingService> _billingServiceMock;
        private Mock<ITransactionControl> _transactionControlMock;
        private Mock<IMeasurementService> _measurementServiceMock;
        private Mock<IPercentageCalculator> _percentageCalculatorMock;
        private Mock<IBillingInstallmentEntityLoader> _billingInstallmentEntityLoaderMock;
        private Mock<IMeasurementApportionmentService> _measurementApportionmentServiceMock;
        private Mock<IBillingInstallmentSimpleService> _billingInstallmentSimpleServiceMock;
        private Mock<IBillingInstallmentBillingHistService> _billingInstallmentBillingHistServiceMock;
        private Mock<IBillingInstallmentSapGenerationService> _billingInstallmentSapGenerationServiceMock;
        private Mock<IMeasurementApportionmentHistPersistenceService> _measurementApportionmentHistPersistenceServiceMock;
        /// <summary>
        /// Domain objects compared by reference (Is.SameAs and Moq argument equality), so the
        /// service must pass these same instances through to its collaborators for the
        /// verifications to match.
        /// </summary>
        private Setting _setting;
        private Contract _contract;
        private Measurement _measurement;
        private Billing _billing;
        private ServiceLayerUserCredentials _credentials;
        private List<MeasurementApportionment> _rateios;

        /// <summary>
        /// Returns the field's own list rather than a copy, so edits a test makes to _rateios
        /// entries are visible to every caller.
        /// </summary>
        private List<MeasurementApportionment> ObtemRateios() => _rateios;
        /// <summary>
        /// Builds a new one-element list on each call, holding the measurement whose Id the tests
        /// expect to equal MedicaoId.
        /// </summary>
        private List<Measurement> ObtemMedicoes() => new List<Measurement> { _measurement };

        /// <summary>
        /// Creates a fresh service per call from the current mocks, with arguments in constructor
        /// order. The params builder is a real object, so the parameters the service assembles are
        /// real values that tests can capture and inspect.
        /// </summary>
        private BillingInstallmentGroupService CriaSut() => new(
            _serverDateMock.Object,
            _settingServiceMock.Object,
            _contractServiceMock.Object,
            _billingServiceMock.Object,
            _transactionControlMock.Object,
            _measurementServiceMock.Object,
            _percentageCalculatorMock.Object,
            new BillingCalcParams.BillingCalcParamsBuilder(),
            _billingInstallmentEntityLoaderMock.Object,
            _measurementApportionmentServiceMock.Object,
            _billingInstallmentSimpleServiceMock.Object,
            _billingInstallmentBillingHistServiceMock.Object,
            _billingInstallmentSapGenerationServiceMock.Object,
            _measurementApportionmentHistPersistenceServiceMock.Object);

        /// <summary>
        /// Apportionment in Release status for the given id and contract.
        /// </summary>
        private static MeasurementApportionment CriaRateio(int id, int contractId) => new()
        {
            Id = id,
            ContractId = contractId,
            StatusEnum = MeasurementApportionmentStatusEnum.Release
        };

        /// <summary>
        /// With only id varied, two documents share contract, card code, due date and every other
        /// field, so they land in one group. Tests change contractId, cardCode or agrupaPorContrato
        /// to force a split.
        /// </summary>
        private static DocumentToBillDto CriaDocumento(
            int id,
            int contractId = ContratoId,
            string cardCode = "C001",
            bool agrupaPorContrato = false) => new()
            {
                Id = id,
                ContractId = contractId,
                CardCode = cardCode,
                DueDate = new DateTime(2026, 10, 20, 15, 30, 0),
                UsageId = 9,
                CompanyId = 3,
                ProjectId = "PRJ",
                GroupNum = 2,
                PaymentMethod = "BOLETO",
                ContractGroupingParameter = agrupaPorContrato
            };

        /// <summary>
        /// Rebuilds the per-document error title the same way, through i18n with contract id,
        /// document id and all exception messages joined by a newline, so assertions compare
        /// against identical localized text.
        /// </summary>
        private static string MensagemDeErro(int contractId, int documentId, Exception ex) =>
            i18n("Contrato: {0} | Documento: {1} - {2}", contractId, documentId, ex.GetAllMessages("\n"));

        /// <summary>
        /// An empty input needs no mock setup and must still report success with no billings and no
        /// errors.
        /// </summary>
        [Test]
        public async Task Bill_DeveRetornarRespostaVazia_QuandoListaDeDocumentosForVazia()
        {
            // Arrange
            var sut = CriaSut();

            // Act
            var resultado = await sut.Bill(progressCounter: null, documentsToBill: new List<DocumentToBillDto>());

            // Assert
            Assert.That(resultado.Success, Is.True);
            Assert.That(resultado.FaturamentosSucesso, Is.Empty);
            Assert.That(resultado.Erros, Is.Empty);
        }

        /// <summary>
        /// Two default documents form a single group, and the callback captures the parameters and
        /// SAP context the service sends for it.
        /// </summary>
        [Test]
        public async Task Bill_DevePersistirFaturamentoEGerarDocumentoNoSap_QuandoGrupoForValido()
        {
            // Arrange
            IBillingInstallmentParams? parametros = null;
            // Initialized with default! because only the BillingToSap callback assigns it; the
            // assertions read it after Bill returns.
            IBillingInstallmentSapGenerationService.SapBillingContext contextoSap = default!;

            _billingInstallmentSapGenerationServiceMock
                .Setup(s => s.BillingToSap(It.IsAny<IBillingInstallmentParams>(), _billing, It.IsAny<IBillingInstallmentSapGenerationService.SapBillingContext>()))
                .Callback<IBillingInstallmentParams, Billing, IBillingInstallmentSapGenerationService.SapBillingContext>((p, a, c) => { parametros = p; contextoSap = c; })
                .Returns(Task.FromResult(new ContractOneResultResponse()));

            var sut = CriaSut();

            // Act
            var resultado = await sut.Bill(
                progressCounter: null,
                documentsToBill: new List<DocumentToBillDto> { CriaDocumento(id: 1), CriaDocumento(id: 2) },
                notGenerateDocSap: false);

            // Assert
            Assert.That(resultado.Success, Is.True);
            Assert.That(resultado.Erros, Is.Empty);
            // One group yields exactly one billed id, the one the billing flow produced.
            Assert.That(resultado.FaturamentosSucesso.Contains(FaturamentoId));
            Assert.That(resultado.FaturamentosSucesso.Count, Is.EqualTo(1));
            // The parameters carry a billing whose Id is still zero, while the SAP context below
            // carries FaturamentoId and SeqCode.
            Assert.That(parametros!.Billing.Id, Is.Zero);
            Assert.That(parametros!.Documents.Count(), Is.EqualTo(2));
            Assert.That(parametros!.Measurements?.Single().Id, Is.EqualTo(MedicaoId));
            // Apportionments and setting must be the very instances held in the fixture fields,
            // not equal copies.
            Assert.That(parametros!.MeasurementApportionments, Is.SameAs(_rateios));
            Assert.That(parametros!.Setting, Is.SameAs(_setting));
            // The context must identify a billing document, together with the billing id and
            // sequence code produced for the group.
            Assert.That(contextoSap!.TipoDocumento, Is.EqualTo(TipoDocumentoSap.Billing));
            Assert.That(contextoSap!.BillingId, Is.EqualTo(FaturamentoId));
            Assert.That(contextoSap!.BillingSeqCode, Is.EqualTo(SeqCode));
        }

        /// <summary>
        /// Same card code, different contracts, grouping flag false: the contract is ignored, so
        /// one group and one SAP call are expected.
        /// </summary>
        [Test]
        public async Task Bill_DeveAgruparDocumentosDeContratosDiferentes_QuandoNaoConsiderarContratoNoAgrupamento()
        {
            // Arrange
            var documentos = new List<DocumentToBillDto>
            {
                CriaDocumento(id: 1, contractId: ContratoId, cardCode: "C001"),
                CriaDocumento(id: 2, contractId: ContratoId + 1, cardCode: "C001")
            };

            var sut = CriaSut();

            // Act
            await sut.Bill(progressCounter: null, documentsToBill: documentos, notGenerateDocSap: false);

            // Assert
            _billingInstallmentSapGenerationServiceMock.Verify(
                s => s.BillingToSap(It.IsAny<IBillingInstallmentParams>(), _billing, It.IsAny<IBillingInstallmentSapGenerationService.SapBillingContext>()),
                Times.Once);
        }

        /// <summary>
        /// With the grouping flag set, contracts 100 and 101 split into two groups, giving two SAP
        /// calls for the same card code.
        /// </summary>
        [Test]
        public async Task Bill_DeveSepararGruposPorContrato_QuandoConsiderarContratoNoAgrupamento()
        {
            // Arrange
            var documentos = new List<DocumentToBillDto>
            {
                CriaDocumento(id: 1, contractId: ContratoId, cardCode: "C001", agrupaPorContrato: true),
                CriaDocumento(id: 2, contractId: ContratoId + 1, cardCode: "C001", agrupaPorContrato: true)
            };

            var sut = CriaSut();

            // Act
            await sut.Bill(progressCounter: null, documentsToBill: documentos, notGenerateDocSap: false);

            // Assert
            _billingInstallmentSapGenerationServiceMock.Verify(
                s => s.BillingToSap(It.IsAny<IBillingInstallmentParams>(), _billing, It.IsAny<IBillingInstallmentSapGenerationService.SapBillingContext>()),
                Times.Exactly(2));
        }

        /// <summary>
        /// Same contract but card codes C001 and C002 form two groups; each group loads its
        /// apportionments once, so GetByIds is expected twice.
        /// </summary>
        [Test]
        public async Task Bill_DeveSepararGruposPorCliente_QuandoDocumentosPossuiremClientesDiferentes()
        {
            // Arrange
            var documentos = new List<DocumentToBillDto>
            {
                CriaDocumento(id: 1, contractId: ContratoId, cardCode: "C001", agrupaPorContrato: false),
                CriaDocumento(id: 2, contractId: ContratoId, cardCode: "C002", agrupaPorContrato: false)
            };

            var sut = CriaSut();

            // Act
            await sut.Bill(progressCounter: null, documentsToBill: documentos, notGenerateDocSap: false);

            // Assert
            _measurementApportionmentServiceMock.Verify(
                s => s.GetByIds(It.IsAny<IEnumerable<int>>()),
                Times.Exactly(2));
        }

        /// <summary>
        /// Mixed flags: the flagged document is billed as a group, and the unflagged one is
        /// expected to go to simple billing on its own.
        /// </summary>
        [Test]
        public async Task Bill_DeveFaturarAgrupadosPorClienteEEnviarDemaisAoFaturamentoSimples_QuandoConsiderarParametroDeAgrupamentoDoContrato()
        {
            // Arrange
            IEnumerable<DocumentToBillDto>? enviadosAoSimples = null;

            var docAvulso = CriaDocumento(id: 2, contractId: ContratoId, cardCode: "C002", agrupaPorContrato: false);
            var documentos = new List<DocumentToBillDto>
            {
                CriaDocumento(id: 1, contractId: ContratoId, cardCode: "C001", agrupaPorContrato: true),
                docAvulso
            };

            // The simple billing response carries a title; the test expects it to turn overall
            // Success false and appear as the single error.
            var respostaSimples = new ContractOneResultResponse { title = new MeasurementCanceledBillingException().CustomeMessage };

            // Empty apportionment and measurement lookups for this case, overriding whatever the
            // fixture fields would supply.
            _measurementApportionmentServiceMock
                .Setup(s => s.GetToBillByContractId(It.IsAny<int>()))
                .Returns(new List<MeasurementApportionment>());
            _billingInstallmentEntityLoaderMock
                .Setup(s => s.GetMeasurementsByIds(It.IsAny<IEnumerable<int>>()))
                .Returns(new List<Measurement>());

            // Captures the documents handed to simple billing so the test can check that only
            // docAvulso (id 2) was sent.
            _billingInstallmentSimpleServiceMock
                .Setup(s => s.Bill(It.IsAny<Action<int>?>(), It.IsAny<IEnumerable<DocumentToBillDto>>(), It.IsAny<bool>()))
                .Callback<Action<int>?, IEnumerable<DocumentToBillDto>, bool>((a, docs, b) => enviadosAoSimples = docs.ToList())
                .ReturnsAsync(respostaSimples);

            var sut = CriaSut();

            // Act
            var resultado = await sut.Bill(progressCounter: null, documentsToBill: documentos, notGenerateDocSap: false);

            // Assert
            Assert.That(resultado.Success, Is.False);
            Assert.That(enviadosAoSimples!.Count(), Is.EqualTo(1));
            Assert.That(enviadosAoSimples!.Single().Id, Is.EqualTo(docAvulso.Id));
            Assert.That(resultado.Erros.Count, Is.EqualTo(1));
            Assert.That(resultado.Erros.Single().title, Is.EqualTo(respostaSimples.title));
            // The flagged group still reaches SAP exactly once, even though the simple billing
            // result is an error.
            _billingInstallmentSapGenerationServiceMock.Verify(
                s => s.BillingToSap(It.IsAny<IBillingInstallmentParams>(), _billing, It.IsAny<IBillingInstallmentSapGenerationService.SapBillingContext>()),
                Times.Once);
        }

        /// <summary>
        /// Both documents form one group, so progress is reported once; the calculator answers 150
        /// for (2, 2), and the expected report is clamped to 100.
        /// </summary>
        [Test]
        public async Task Bill_DeveLimitarProgressoACem_QuandoCalculoUltrapassarCemPorCento()
        {
            // Arrange
            var progresso = new List<int>();
            // Calculator arguments here are group counts: 2 groups processed out of 2.
            _percentageCalculatorMock.Setup(s => s.CalcPercentageProcess(2, 2)).Returns(150);
            var sut = CriaSut();

            // Act
            await sut.Bill(progresso.Add, new List<DocumentToBillDto> { CriaDocumento(id: 1), CriaDocumento(id: 2) }, false);

            // Assert
            Assert.That(progresso, Is.EqualTo(new[] { 100 }));
        }

        /// <summary>
        /// Two groups (card codes C001 and C002) give two progress reports, both expected to be 50.
        /// </summary>
        [Test]
        public async Task Bill_DeveInformarProgressoCalculado_QuandoCalculoForMenorQueCem()
        {
            // Arrange
            var progresso = new List<int>();
            // MedicaoId is used here only as the number 50, the percentage returned for one of two
            // groups done.
            _percentageCalculatorMock.Setup(s => s.CalcPercentageProcess(1, 2)).Returns(MedicaoId);
            var sut = CriaSut();

            // Act
            await sut.Bill(progresso.Add, new List<DocumentToBillDto> { CriaDocumento(id: 1), CriaDocumento(id: 2, contractId: ContratoId, cardCode: "C002") }, false);

            // Assert
            Assert.That(progresso, Is.EqualTo(new[] { 50, 50 }));
        }

        /// <summary>
        /// When SAP document generation is skipped, no progress is reported and the calculator is
        /// never called.
        /// </summary>
        [Test]
        public async Task Bill_NaoDeveInformarProgresso_QuandoNotGenerateDocSapForVerdadeiro()
        {
            // Arrange
            var progresso = new List<int>();
            var sut = CriaSut();

            // Act
            await sut.Bill(progresso.Add, new List<DocumentToBillDto> { CriaDocumento(id: 1) }, true);

            // Assert
            Assert.That(progresso, Is.Empty);
            _percentageCalculatorMock.Verify(
                s => s.CalcPercentageProcess(It.IsAny<int>(), It.IsAny<int>()),
                Times.Never);
        }

        /// <summary>
        /// A failure in the cancellation check applies to the whole group: each of its documents
        /// gets its own error entry and nothing is billed.
        /// </summary>
        [Test]
        public async Task Bill_DeveAdicionarErroParaCadaDocumentoDoGrupo_QuandoRateiosNaoEstiveremLiberados()
        {
            // Arrange
            List<DocumentToBillDto> documentos = [CriaDocumento(id: 1), CriaDocumento(id: 2)];
            MeasurementApportionmentNotReleasedForBillingException erroEsperado = new MeasurementApportionmentNotReleasedForBillingException();
            
            // Throws only when called with these exact instances (measurement, setting, document
            // list, billing, date, false), so the service must pass them unchanged.
            _measurementApportionmentHistPersistenceServiceMock
                .Setup(s => s.VerifyIfIsCancelledAndSaveHist(_measurement, _setting, documentos, _billing, DataServidor, false))
                .Throws(erroEsperado);
            
            BillingInstallmentGroupService sut = CriaSut();
            
            // Act
            ContractOneResultResponse resultado = await sut.Bill(progressCounter: null, documentsToBill: documentos);

            // Assert
            Assert.That(resultado.Success, Is.False);
            Assert.That(resultado.FaturamentosSucesso, Is.Empty);
            // Titles follow MensagemDeErro per document, e.g. contract 100 with documents 1 and 2,
            // in any order.
            Assert.That(resultado.Erros.Select(r => r.title), Is.EquivalentTo(documentos.Select(documento =>
                MensagemDeErro(ContratoId, documento.Id, erroEsperado))));
            // Each error's group is the contract id as text, "100" for both documents.
            Assert.That(resultado.Erros.Select(r => r.group), Is.EqualTo(new[] { ContratoId.ToString(), ContratoId.ToString() }));
        }

        /// <summary>
        /// Both apportionments get an installment tied to FaturamentoId; the billing is expected to
        /// succeed and save their history once, passing the shared list, billing, setting and
        /// server date.
        /// </summary>
        [Test]
        public async Task Bill_DeveSalvarHistoricoDosRateios_QuandoMedicaoEstiverCancelada()
        {
            // Arrange
            _rateios![0].Installments = [new ReleaseInstallment { SeqCode = 1, BillingId = FaturamentoId }];
            _rateios![1].Installments = [new ReleaseInstallment { SeqCode = 2, BillingId = FaturamentoId }];

            BillingInstallmentGroupService sut = CriaSut();

            // Act
            ContractOneResultResponse resultado = await sut.Bill(progressCounter: null, documentsToBill: [CriaDocumento(id: 1), CriaDocumento(id: 2)]);

            // Assert
            Assert.That(resultado.Success, Is.True);
            _measurementApportionmentHistPersistenceServiceMock.Verify(
                s => s.SaveAfterSimpleBilling(
                    _rateios!,
                    _billing,
                    _setting,
                    DataServidor,
                    false),
                Times.Once);
        }

        /// <summary>
        /// A SAP generation failure does not fail the response; instead, a billing history entry
        /// recording the error is expected.
        /// </summary>
        [Test]
        public async Task Bill_DeveSalvarHistoricoDoFaturamento_QuandoGeracaoNoSapFalhar()
        {
            // Arrange
            _rateios![0].Installments = [new ReleaseInstallment { SeqCode = 1, BillingId = FaturamentoId }];
            _rateios![1].Installments = [new ReleaseInstallment { SeqCode = 2, BillingId = FaturamentoId }];

            // Its message is expected to appear inside the history text through GetAllMessages.
            InvalidOperationException erroEsperado = new InvalidOperationException("Falha ao integrar no SAP");

            _billingInstallmentSapGenerationServiceMock
                .Setup(s => s.BillingToSap(It.IsAny<IBillingInstallmentParams>(), _billing, It.IsAny<IBillingInstallmentSapGenerationService.SapBillingContext>()))
                .ThrowsAsync(erroEsperado);

            BillingInstallmentGroupService sut = CriaSut();

            // Act
            ContractOneResultResponse resultado = await sut.Bill(progressCounter: null, documentsToBill: [CriaDocumento(id: 1), CriaDocumento(id: 2)], notGenerateDocSap: false);

            // Assert
            Assert.That(resultado.Success, Is.True);
            // History is expected with the billing id, sequence code 7, progress 100, two false
            // flags and a message prefixed "Erro em geração de PARCELA do FATURAMENTO:" followed
            // by the exception messages and a period.
            _billingInstallmentBillingHistServiceMock.Verify(
                s => s.AddHistBillingInstallment(
                    _setting!, 
                    FaturamentoId, 
                    SeqCode, 
                    It.IsAny<IEnumerable<int>>(), 
                    100, 
                    false,
                    false, 
                    $"Erro em geração de PARCELA do FATURAMENTO: {erroEsperado.GetAllMessages()}."),
                Times.Once);
        }
    }
}
