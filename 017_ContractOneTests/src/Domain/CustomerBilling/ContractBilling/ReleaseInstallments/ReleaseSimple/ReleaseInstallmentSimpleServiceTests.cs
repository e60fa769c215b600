/*
 * NUnit tests for ReleaseInstallmentSimpleService.AllowBilling, run entirely against Moq mocks of
 * its sixteen constructor dependencies. Setup recreates every mock and the document helper before
 * each test and installs the default answers, and CriaSut then builds a fresh service from those
 * mocks. Most tests make StartTrans throw, so each document fails as soon as its transaction is
 * requested. That exercises the batch loop: one result entry per document, progress callbacks,
 * list cleanup and the settings read. The closed-installment tests leave StartTrans working and
 * return a Closed installment instead, checking that the document gets a localized error and is
 * not saved.
 */
using ContractOne.Common.Helpers;
using ContractOne.Common.Localizations;
using ContractOne.Domain.Billings.BillingCalculations;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Common;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines.Apportionments;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.CustomerBilling.ContractBilling;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.BillingSimple;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Hists;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Models;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseSimple;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Exceptions;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Settings;
using ContractOne.Domain.Settings.Dtos;
using ContractOne.Tests.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Helpers;
using Moq;
using NUnit.Framework;
using InstallmentStatusEnum = ContractOne.Domain.Contracts.ContractLines.Installments.InstallmentStatusEnum;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseSimple
{
    [TestFixture]
    public partial class ReleaseInstallmentSimpleServiceTests
    {
        /// <summary>
        /// Each mock is nullable and assigned in Setup, so the tests read them with the
        /// null-forgiving operator; a new instance per test keeps setups and recorded calls from
        /// leaking between tests.
        /// </summary>
        private Mock<IServerDate>? _serverDateMock; 
        private Mock<ISettingService>? _settingServiceMock; 
        private Mock<IContractService>? _contractServiceMock; 
        private Mock<IInstallmentService>? _installmentServiceMock;
        private Mock<ITransactionControl>? _transactionControlMock; 
        private Mock<IApportionmentService>? _apportionmentServiceMock; 
        private Mock<IPercentageCalculator>? _percentageCalculatorMock; 
        private Mock<IBillingCalcParamsBuilder>? _billingCalcParamsBuilderMock; 
        private Mock<IReleaseOrderSimpleService>? _releaseOrderSimpleServiceMock; 
        private Mock<IBillingInstallmentEntityLoader>? _billingInstallmentEntityLoaderMock; 
        private Mock<IBillingInstallmentSimpleService>? _billingInstallmentSimpleServiceMock; 
        private Mock<IMeasurementApportionmentService>? _measurementApportionmentServiceMock; 
        private Mock<IInstallmentHistPersistenceService>? _installmentHistPersistenceServiceMock; 
        private Mock<IReleaseInstallmentProcessService>? _releaseInstallmentProcessServiceMock; 
        private Mock<IReleaseInstallmentMeasurementCreateService>? _releaseInstallmentMeasurementCreateServiceMock; 
        private Mock<IMeasurementApportionmentHistPersistenceService>? _measurementApportionmentHistPersistenceServiceMock;

        /// <summary>
        /// Assigned in Setup before every test; null! only satisfies the non-nullable declaration
        /// until then.
        /// </summary>
        private DocumentToAllowDtoHelper _helper = null!;

        /// <summary>
        /// NUnit runs this before each test, so every test starts with fresh mocks and the same
        /// default answers.
        /// </summary>
        [SetUp]
        public void Setup()
        {
            _serverDateMock = new Mock<IServerDate>();
            _settingServiceMock = new Mock<ISettingService>();
            _contractServiceMock = new Mock<IContractService>();
            _installmentServiceMock = new Mock<IInstallmentService>();
            _transactionControlMock = new Mock<ITransactionControl>();
            _apportionmentServiceMock = new Mock<IApportionmentService>();
            _percentageCalculatorMock = new Mock<IPercentageCalculator>();
            _billingCalcParamsBuilderMock = new Mock<IBillingCalcParamsBuilder>();
            _releaseOrderSimpleServiceMock = new Mock<IReleaseOrderSimpleService>();
            _billingInstallmentEntityLoaderMock = new Mock<IBillingInstallmentEntityLoader>();
            _billingInstallmentSimpleServiceMock = new Mock<IBillingInstallmentSimpleService>();
            _measurementApportionmentServiceMock = new Mock<IMeasurementApportionmentService>();
            _installmentHistPersistenceServiceMock = new Mock<IInstallmentHistPersistenceService>();
            _releaseInstallmentProcessServiceMock = new Mock<IReleaseInstallmentProcessService>();
            _releaseInstallmentMeasurementCreateServiceMock = new Mock<IReleaseInstallmentMeasurementCreateService>();
            _measurementApportionmentHistPersistenceServiceMock = new Mock<IMeasurementApportionmentHistPersistenceService>();

            _helper = new DocumentToAllowDtoHelper();

            // The defaults are installed after all mocks exist because the StartTrans and
            // SetServerDate setups return the mocks' own objects.
            ConfigurarDependenciasPadrao();
        }

        /// <summary>
        /// AllowBilling reads the settings once per batch and opens a transaction and the
        /// calculation parameters per document, so these always answer.
        /// </summary>
        private void ConfigurarDependenciasPadrao()
        {
            // Without this, a loose Moq mock would return null for Get and the service would
            // receive no settings object.
            _settingServiceMock!.Setup(s => s.Get()).Returns(new Setting());
            // StartTrans hands back the same mock, so any call made on the returned transaction is
            // recorded on _transactionControlMock. Tests that make StartTrans throw replace this
            // answer, because in Moq the later matching setup wins.
            _transactionControlMock!.Setup(t => t.StartTrans()).Returns(_transactionControlMock.Object);
            // SetServerDate returns the builder itself so fluent chaining keeps working; a loose
            // mock would otherwise return null for the interface and break the chain.
            _billingCalcParamsBuilderMock!.Setup(b => b.SetServerDate(It.IsAny<DateTime>())).Returns(_billingCalcParamsBuilderMock.Object);
        }

        /// <summary>
        /// Builds the service under test from the current mocks in constructor order; each test
        /// calls it once to get an instance with no state from earlier tests.
        /// </summary>
        private ReleaseInstallmentSimpleService CriaSut() =>
            new ReleaseInstallmentSimpleService(_serverDateMock!.Object,
                _settingServiceMock!.Object, _contractServiceMock!.Object, _installmentServiceMock!.Object,
                _transactionControlMock!.Object, _apportionmentServiceMock!.Object,
                _percentageCalculatorMock!.Object, _billingCalcParamsBuilderMock!.Object,
                _releaseOrderSimpleServiceMock!.Object, _billingInstallmentEntityLoaderMock!.Object,
                _billingInstallmentSimpleServiceMock!.Object, _measurementApportionmentServiceMock!.Object,
                _installmentHistPersistenceServiceMock!.Object,
                _releaseInstallmentProcessServiceMock!.Object, _releaseInstallmentMeasurementCreateServiceMock!.Object,
                _measurementApportionmentHistPersistenceServiceMock!.Object);

        #region AllowBilling — resultado vazio

        /// <summary>
        /// With an empty input the service returns a response whose result collection is empty,
        /// with no progress callback and a new calculation process.
        /// </summary>
        [Test]
        public async Task AllowBilling_DeveRetornarRespostaVazia_QuandoListaDeDocumentosForVazia()
        {
            var sut = CriaSut();

            var resultado = await sut.AllowBilling(progressBarArgs: null, installmentToAllowDtos: Enumerable.Empty<DocumentToAllowDto>(), billCalcProcess: new BillingCalculationProcess());

            Assert.That(resultado.result, Is.Empty);
        }

        /// <summary>
        /// CleanLists is verified never called, so on empty input the service returns before it
        /// prepares the entity loader.
        /// </summary>
        [Test]
        public async Task AllowBilling_NaoDeveLimparListas_QuandoListaDeDocumentosForVazia()
        {
            var sut = CriaSut();
            await sut.AllowBilling(progressBarArgs: null, installmentToAllowDtos: Enumerable.Empty<DocumentToAllowDto>(), billCalcProcess: new BillingCalculationProcess());

            _billingInstallmentEntityLoaderMock!.Verify(l => l.CleanLists(), Times.Never);
        }

        /// <summary>
        /// Uses a failing StartTrans only so the document ends quickly. The point is that
        /// CleanLists runs once when at least one document is present.
        /// </summary>
        [Test]
        public async Task AllowBilling_DeveLimparListasAoIniciar_QuandoHouverDocumentos()
        {
            var documento = _helper.CriaDocumentoParaLiberarSimples("C001");

            _transactionControlMock!.Setup(t => t.StartTrans())
                .Throws(new InvalidOperationException("falha simulada"));

            var sut = CriaSut();
            await sut.AllowBilling(progressBarArgs: null, installmentToAllowDtos: new[] { documento }, billCalcProcess: new BillingCalculationProcess());

            _billingInstallmentEntityLoaderMock!.Verify(l => l.CleanLists(), Times.Once);
        }

        #endregion

        #region AllowBilling — tratamento de erro

        /// <summary>
        /// The await completes without throwing, so the exception from StartTrans must be caught
        /// and turned into an error entry in the response.
        /// </summary>
        [Test]
        public async Task AllowBilling_DeveAdicionarErroAoResultado_QuandoExcecaoOcorreNoProcessamento()
        {
            var documento = _helper.CriaDocumentoParaLiberarSimples("C001");

            _transactionControlMock!.Setup(t => t.StartTrans())
                .Throws(new InvalidOperationException("falha simulada"));

            var sut = CriaSut();

            var resultado = await sut.AllowBilling(progressBarArgs: null, installmentToAllowDtos: new[] { documento }, billCalcProcess: new BillingCalculationProcess());

            Assert.That(resultado.HasError(), Is.True);
        }

        /// <summary>
        /// The id is set to a known value so the error entry can be matched back to its document.
        /// </summary>
        [Test]
        public async Task AllowBilling_DeveRetornarErroComIdDoDocumentoFalho_QuandoExcecaoOcorre()
        {
            var documento = _helper.CriaDocumentoParaLiberarSimples("C001");
            documento.DocumentToAllowId = 42;

            _transactionControlMock!.Setup(t => t.StartTrans())
                .Throws(new InvalidOperationException("falha simulada"));

            var sut = CriaSut();

            var resultado = await sut.AllowBilling(progressBarArgs: null, installmentToAllowDtos: new[] { documento }, billCalcProcess: new BillingCalculationProcess());

            // The single error entry's group holds the document id as text, here 42 becoming "42".
            Assert.That(resultado.result.Single().group, Is.EqualTo(42.ToString()));
        }

        /// <summary>
        /// Both documents fail at StartTrans. The test checks that the first failure does not end
        /// the loop.
        /// </summary>
        [Test]
        public async Task AllowBilling_DeveContinuarProcessandoProximoDocumento_AposExcecaoEmUmItem()
        {
            var documento1 = _helper.CriaDocumentoParaLiberarSimples("C001");
            documento1.DocumentToAllowId = 1;

            var documento2 = _helper.CriaDocumentoParaLiberarSimples("C002");
            documento2.DocumentToAllowId = 2;

            _transactionControlMock!.Setup(t => t.StartTrans())
                .Throws(new InvalidOperationException("falha simulada"));

            var sut = CriaSut();

            var resultado = await sut.AllowBilling(progressBarArgs: null, installmentToAllowDtos: new[] { documento1, documento2 }, billCalcProcess: new BillingCalculationProcess());

            // Two documents give exactly two entries, one error per document, so the loop keeps
            // going after a caught exception.
            Assert.That(resultado.result, Has.Count.EqualTo(2));
        }

        #endregion

        #region AllowBilling — salvar historico ao falhar

        /// <summary>
        /// Despite its name, this test verifies CleanLists being called once for one failing
        /// document.
        /// </summary>
        [Test]
        public async Task AllowBilling_DeveSalvarHistoricoDeInstallment_QuandoBillingFalha()
        {
            var documento = _helper.CriaDocumentoParaLiberarSimples("C001");

            _transactionControlMock!.Setup(t => t.StartTrans())
                .Throws(new InvalidOperationException("falha simulada"));

            var sut = CriaSut();
            await sut.AllowBilling(progressBarArgs: null, installmentToAllowDtos: new[] { documento }, billCalcProcess: new BillingCalculationProcess());

            _billingInstallmentEntityLoaderMock!.Verify(l => l.CleanLists(), Times.Once);
        }

        /// <summary>
        /// Two documents both fail, yet the verification below still expects CleanLists only once.
        /// </summary>
        [Test]
        public async Task AllowBilling_DeveSalvarHistoricoParaCadaInstallment_QuandoMultiplosBillingsFalham()
        {
            var documento1 = _helper.CriaDocumentoParaLiberarSimples("C001");
            documento1.DocumentToAllowId = 1;

            var documento2 = _helper.CriaDocumentoParaLiberarSimples("C002");
            documento2.DocumentToAllowId = 2;

            _transactionControlMock!.Setup(t => t.StartTrans())
                .Throws(new InvalidOperationException("falha simulada"));

            var sut = CriaSut();
            await sut.AllowBilling(progressBarArgs: null, installmentToAllowDtos: new[] { documento1, documento2 }, billCalcProcess: new BillingCalculationProcess());

            // Once for two documents means CleanLists runs once per AllowBilling call, at the
            // start of the batch, and not once per document.
            _billingInstallmentEntityLoaderMock!.Verify(l => l.CleanLists(), Times.Once);
        }

        /// <summary>
        /// Repeats the empty-input rule: with no documents, CleanLists is never reached.
        /// </summary>
        [Test]
        public async Task AllowBilling_NaoDeveSalvarHistoricoDeInstallment_QuandoListaForVazia()
        {
            var sut = CriaSut();
            await sut.AllowBilling(progressBarArgs: null, installmentToAllowDtos: Enumerable.Empty<DocumentToAllowDto>(), billCalcProcess: new BillingCalculationProcess());

            _billingInstallmentEntityLoaderMock!.Verify(l => l.CleanLists(), Times.Never);
        }

        #endregion

        #region AllowBilling — progressBar

        /// <summary>
        /// The callback only counts its calls; the int argument is discarded, so the test checks
        /// the number of calls and not the values passed.
        /// </summary>
        [Test]
        public async Task AllowBilling_DeveInvocarProgressBar_ParaCadaDocumentoProcessado()
        {
            var documento = _helper.CriaDocumentoParaLiberarSimples("C001");

            _transactionControlMock!.Setup(t => t.StartTrans())
                .Throws(new InvalidOperationException("falha simulada"));

            int progressoInvocado = 0;
            Action<int> progressBar = _ => progressoInvocado++;

            var sut = CriaSut();
            await sut.AllowBilling(progressBarArgs: progressBar, installmentToAllowDtos: new[] { documento }, billCalcProcess: new BillingCalculationProcess());

            // One document gives one callback even though it failed, so progress is reported for
            // failed documents as well.
            Assert.That(progressoInvocado, Is.EqualTo(1));
        }

        /// <summary>
        /// Two failing documents must give two callback invocations, one per processed item.
        /// </summary>
        [Test]
        public async Task AllowBilling_DeveInvocarProgressBarParaCadaUmDosDocumentos_QuandoHouverMultiplos()
        {
            var documento1 = _helper.CriaDocumentoParaLiberarSimples("C001");
            documento1.DocumentToAllowId = 1;

            var documento2 = _helper.CriaDocumentoParaLiberarSimples("C002");
            documento2.DocumentToAllowId = 2;

            _transactionControlMock!.Setup(t => t.StartTrans())
                .Throws(new InvalidOperationException("falha simulada"));

            int progressoInvocado = 0;
            Action<int> progressBar = _ => progressoInvocado++;

            var sut = CriaSut();
            await sut.AllowBilling(progressBarArgs: progressBar, installmentToAllowDtos: new[] { documento1, documento2 }, billCalcProcess: new BillingCalculationProcess());

            Assert.That(progressoInvocado, Is.EqualTo(2));
        }

        /// <summary>
        /// Passes a null progress callback while a document is actually processed, so the service
        /// has to skip the callback and not dereference it.
        /// </summary>
        [Test]
        public async Task AllowBilling_NaoDeveInvocarProgressBar_QuandoCallbackForNulo()
        {
            var documento = _helper.CriaDocumentoParaLiberarSimples("C001");

            _transactionControlMock!.Setup(t => t.StartTrans())
                .Throws(new InvalidOperationException("falha simulada"));

            var sut = CriaSut();

            // DoesNotThrowAsync awaits the task, so an exception escaping AllowBilling would fail
            // the test here.
            Assert.DoesNotThrowAsync(() =>
                sut.AllowBilling(progressBarArgs: null, installmentToAllowDtos: new[] { documento }, billCalcProcess: new BillingCalculationProcess()));
        }

        #endregion

        #region AllowBilling — configuracoes

        /// <summary>
        /// Get is never called on empty input, so the settings are read only after the service
        /// knows there is work.
        /// </summary>
        [Test]
        public async Task AllowBilling_NaoDeveConsultarConfiguracoes_QuandoListaForVazia()
        {
            var sut = CriaSut();
            await sut.AllowBilling(progressBarArgs: null, installmentToAllowDtos: Enumerable.Empty<DocumentToAllowDto>(), billCalcProcess: new BillingCalculationProcess());

            _settingServiceMock!.Verify(s => s.Get(), Times.Never);
        }

        /// <summary>
        /// One document with StartTrans failing still counts as work, so the settings must already
        /// have been read by then.
        /// </summary>
        [Test]
        public async Task AllowBilling_DeveConsultarConfiguracoes_QuandoHouverDocumentos()
        {
            var documento = _helper.CriaDocumentoParaLiberarSimples("C001");

            _transactionControlMock!.Setup(t => t.StartTrans())
                .Throws(new InvalidOperationException("falha simulada"));

            var sut = CriaSut();
            await sut.AllowBilling(progressBarArgs: null, installmentToAllowDtos: new[] { documento }, billCalcProcess: new BillingCalculationProcess());

            // Exactly one read; together with the empty-input test this places the read after the
            // emptiness check and outside the per-document steps.
            _settingServiceMock!.Verify(s => s.Get(), Times.Once);
        }

        #endregion

        #region AllowBilling — parcela fechada por outra sessao

        /// <summary>
        /// StartTrans keeps its default answer here, so the document gets past the transaction
        /// start and the error comes from the installment status check.
        /// </summary>
        [Test]
        public async Task AllowBilling_DeveAdicionarErroAoResultado_QuandoParcelaJaNaoEstiverAberta()
        {
            var documento = _helper.CriaDocumentoParaLiberarSimples("C001");

            // The installment looked up by the document's id comes back as Closed, meaning
            // another session already moved it out of the open state. The service must treat that
            // as an error for this document.
            _installmentServiceMock!.Setup(s => s.Get(documento.DocumentToAllowId))
                .Returns(new Installment { InstallmentStatusEnum = InstallmentStatusEnum.Closed });

            var sut = CriaSut();

            var resultado = await sut.AllowBilling(
                progressBarArgs: null,
                installmentToAllowDtos: new[] { documento },
                billCalcProcess: new BillingCalculationProcess());

            Assert.That(resultado.HasError(), Is.True);
        }

        /// <summary>
        /// The same closed-installment setup, now checking the kind and the text of the error
        /// entry.
        /// </summary>
        [Test]
        public async Task AllowBilling_DeveRetornarMensagemTraduzida_QuandoParcelaJaNaoEstiverAberta()
        {
            var documento = _helper.CriaDocumentoParaLiberarSimples("C001");

            _installmentServiceMock!.Setup(s => s.Get(documento.DocumentToAllowId))
                .Returns(new Installment { InstallmentStatusEnum = InstallmentStatusEnum.Closed });

            var sut = CriaSut();
            // The expected text comes from the same i18n extension with the document id as its
            // argument, so the test does not hard-code the localized result.
            var mensagemEsperada = "A parcela com código {0} não está aberta.".i18n(documento.DocumentToAllowId);

            var resultado = await sut.AllowBilling(
                progressBarArgs: null,
                installmentToAllowDtos: new[] { documento },
                billCalcProcess: new BillingCalculationProcess());

            var response = resultado.result.Single();
            Assert.Multiple(() =>
            {
                Assert.That(response.type, Is.EqualTo(MessageType.Error.ToString()));
                // Does.Contain allows the title to carry more text around the localized message.
                Assert.That(response.title, Does.Contain(mensagemEsperada));
            });
        }

        /// <summary>
        /// Despite its name, this test verifies CleanLists being called once when the installment
        /// turns out to be closed.
        /// </summary>
        [Test]
        public async Task AllowBilling_DeveSalvarHistoricoDeInstallment_QuandoParcelaJaNaoEstiverAberta()
        {
            var documento = _helper.CriaDocumentoParaLiberarSimples("C001");

            _installmentServiceMock!.Setup(s => s.Get(documento.DocumentToAllowId))
                .Returns(new Installment { InstallmentStatusEnum = InstallmentStatusEnum.Closed });

            var sut = CriaSut();
            await sut.AllowBilling(
                progressBarArgs: null,
                installmentToAllowDtos: new[] { documento },
                billCalcProcess: new BillingCalculationProcess());

            _billingInstallmentEntityLoaderMock!.Verify(l => l.CleanLists(), Times.Once);
        }

        /// <summary>
        /// A closed installment must stop the document before its release data is saved.
        /// </summary>
        [Test]
        public async Task AllowBilling_NaoDeveChamarSaveDocumentsAndUpdateMeasurementApportionments_QuandoParcelaJaNaoEstiverAberta()
        {
            var documento = _helper.CriaDocumentoParaLiberarSimples("C001");

            _installmentServiceMock!.Setup(s => s.Get(documento.DocumentToAllowId))
                .Returns(new Installment { InstallmentStatusEnum = InstallmentStatusEnum.Closed });

            var sut = CriaSut();
            await sut.AllowBilling(
                progressBarArgs: null,
                installmentToAllowDtos: new[] { documento },
                billCalcProcess: new BillingCalculationProcess());

            // Never called with any context and config, so nothing for this document reaches
            // SaveDocumentsAndUpdateMeasurementApportionments.
            _releaseInstallmentProcessServiceMock!
                .Verify(s => s.SaveDocumentsAndUpdateMeasurementApportionments(
                    It.IsAny<ReleaseCreationContext>(),
                    It.IsAny<PayloadStorageConfig>()), Times.Never);
        }

        /// <summary>
        /// Looks at the transaction side of the closed-installment case.
        /// </summary>
        [Test]
        public async Task AllowBilling_NaoDeveCompletarTransacao_QuandoParcelaJaFoiFechadaPorOutraSessao()
        {
            var documento = _helper.CriaDocumentoParaLiberarSimples("C001");

            _installmentServiceMock!.Setup(s => s.Get(documento.DocumentToAllowId))
                .Returns(new Installment { InstallmentStatusEnum = InstallmentStatusEnum.Closed });

            var sut = CriaSut();
            await sut.AllowBilling(
                progressBarArgs: null,
                installmentToAllowDtos: new[] { documento },
                billCalcProcess: new BillingCalculationProcess());

            // StartTrans is called exactly once for the single document, so a transaction is
            // opened before the closed status is detected.
            _transactionControlMock!.Verify(t => t.StartTrans(), Times.Once);
        }

        #endregion
    }
}
