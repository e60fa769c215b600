/*
 * Unit tests for ReleaseMeasurementService.AllowBill. The service's dependencies are Moq mocks
 * that are recreated before every test. Most tests build documents through the helper and give
 * each one an id. They then make the measurement lookup throw for that id, so each document fails
 * early. Each test then checks the result entries, error reporting, progress callbacks or the
 * number of settings reads. Only the two empty-list tests run without a failing lookup.
 */
using ContractOne.Common.Helpers;
using ContractOne.Domain.Billings.BillingCalculations;
using ContractOne.Domain.Common;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.CustomerBilling.ContractBilling;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Hists;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseGroup;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseMeasurements;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseMeasurements.Hists;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Measurements.MeasurementLines;
using ContractOne.Domain.Settings;
using ContractOne.Tests.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Helpers;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.ReleaseMeasurements
{
    [TestFixture]
    public partial class ReleaseMeasurementServiceTests
    {
        #region Mocks e Sut

        /// <summary>
        /// NUnit runs Setup before each test and Setup replaces every one of these mocks, so setups
        /// and recorded calls never carry over from one test to the next.
        /// </summary>
        private Mock<IServerDate> _serverDateMock;
        private Mock<ISettingService> _settingServiceMock;
        private Mock<IContractService> _contractServiceMock;
        private Mock<ITransactionControl> _transactionControlMock;
        private Mock<IMeasurementService> _measurementServiceMock;
        private Mock<IPercentageCalculator> _percentageCalculatorMock;
        private Mock<IMeasurementLineService> _measurementLineServiceMock;
        private Mock<IBillingCalcParamsBuilder> _billingCalcParamsBuilderMock;
        private Mock<IReleaseInstallmentGroupService> _releaseInstallmentGroupServiceMock;
        private Mock<IBillingInstallmentEntityLoader> _billingInstallmentEntityLoaderMock;
        private Mock<IMeasurementHistPersistenceService> _measurementHistPersistenceServiceMock;
        private Mock<IReleaseInstallmentProcessService> _releaseInstallmentProcessServiceMock;
        private Mock<IMeasurementApportionmentHistPersistenceService> _measurementApportionmentHistPersistenceServiceMock;

        /// <summary>
        /// Builds the DocumentToAllowDto instances used as input. Tests still set DocumentToAllowId
        /// by hand because the measurement lookups are set up per id.
        /// </summary>
        private DocumentToAllowDtoHelper _helper;

        [SetUp]
        public void Setup()
        {
            _serverDateMock                                 = new Mock<IServerDate>();
            _settingServiceMock                             = new Mock<ISettingService>();
            _contractServiceMock                            = new Mock<IContractService>();
            _transactionControlMock                         = new Mock<ITransactionControl>();
            _measurementServiceMock                         = new Mock<IMeasurementService>();
            _percentageCalculatorMock                       = new Mock<IPercentageCalculator>();
            _measurementLineServiceMock                     = new Mock<IMeasurementLineService>();
            _billingCalcParamsBuilderMock                   = new Mock<IBillingCalcParamsBuilder>();
            _releaseInstallmentGroupServiceMock             = new Mock<IReleaseInstallmentGroupService>();
            _billingInstallmentEntityLoaderMock             = new Mock<IBillingInstallmentEntityLoader>();
            _measurementHistPersistenceServiceMock          = new Mock<IMeasurementHistPersistenceService>();
            _releaseInstallmentProcessServiceMock           = new Mock<IReleaseInstallmentProcessService>();
            _measurementApportionmentHistPersistenceServiceMock = new Mock<IMeasurementApportionmentHistPersistenceService>();
            _helper                                         = new DocumentToAllowDtoHelper();

            // This must run after the mocks above are created, because it calls Setup on them and
            // an unassigned field would throw a NullReferenceException.
            ConfigurarDependenciasPadrao();
        }

        /// <summary>
        /// AllowBill reads the settings before the per-document loop, so they always answer.
        /// </summary>
        private void ConfigurarDependenciasPadrao()
        {
            _settingServiceMock.Setup(s => s.Get()).Returns(new Setting());

        }

        /// <summary>
        /// Builds a new service from the current mocks' Object instances. The arguments are
        /// positional, so their order must follow the constructor's parameter list.
        /// </summary>
        private ReleaseMeasurementService CriaSut() => new(
            _serverDateMock.Object,
            _settingServiceMock.Object,
            _contractServiceMock.Object,
            _transactionControlMock.Object,
            _measurementServiceMock.Object,
            _percentageCalculatorMock.Object,
            _measurementLineServiceMock.Object,
            _billingCalcParamsBuilderMock.Object,
            _releaseInstallmentGroupServiceMock.Object,
            _billingInstallmentEntityLoaderMock.Object,
            _measurementHistPersistenceServiceMock.Object,
            _releaseInstallmentProcessServiceMock.Object,
            _measurementApportionmentHistPersistenceServiceMock.Object
        );

        #endregion

        #region Lista vazia

        [Test]
        public async Task AllowBill_DeveRetornarRespostaVaziaQuandoListaDeDocumentosVazia()
        {
            var sut = CriaSut();

            // Passes a null progress callback and an empty sequence, and expects an empty result
            // collection rather than an exception.
            var resultado = await sut.AllowBill(null, Enumerable.Empty<DocumentToAllowDto>(), new BillingCalculationProcess());

            Assert.That(resultado.result, Is.Empty);
        }

        [Test]
        public async Task AllowBill_NaoDeveConsultarMedicaoQuandoListaVazia()
        {
            var sut = CriaSut();

            await sut.AllowBill(null, Enumerable.Empty<DocumentToAllowDto>(), new BillingCalculationProcess());

            // Using It.IsAny with Times.Never proves that no measurement lookup happened for any
            // id when there were no documents.
            _measurementServiceMock.Verify(m => m.Get(It.IsAny<int>()), Times.Never);
        }

        #endregion

        #region Falha no processamento

        [Test]
        public async Task AllowBill_DeveAdicionarErroAoResultadoQuandoExcecaoOcorreNoProcessamento()
        {
            var documento = _helper.CriaDocumentoParaLiberarSimples("C001");
            // The id must match the argument of the Get setup below; a different id would leave
            // Get unconfigured and the forced failure would not happen.
            documento.DocumentToAllowId = 1;

            // Making the lookup throw forces the per-document processing to fail. The test expects
            // AllowBill to catch the exception and report it through HasError instead of letting
            // it propagate.
            _measurementServiceMock
                .Setup(m => m.Get(1))
                .Throws(new InvalidOperationException("erro simulado"));

            var sut = CriaSut();

            var resultado = await sut.AllowBill(null, new[] { documento }, new BillingCalculationProcess());

            Assert.That(resultado.HasError(), Is.True);
        }

        [Test]
        public async Task AllowBill_DeveRetornarResultadoComErroContendoIdDoDocumentoFalho()
        {
            var documento = _helper.CriaDocumentoParaLiberarSimples("C001");
            documento.DocumentToAllowId = 42;

            _measurementServiceMock
                .Setup(m => m.Get(42))
                .Throws(new InvalidOperationException("erro simulado"));

            var sut = CriaSut();

            var resultado = await sut.AllowBill(null, new[] { documento }, new BillingCalculationProcess());

            // The single error entry's group holds the failing document's id as a string, so id 42
            // is expected as "42".
            Assert.That(resultado.result.Single().group, Is.EqualTo(42.ToString()));
        }

        [Test]
        public async Task AllowBill_DeveContinuarProcessandoProximoDocumentoAposExcecao()
        {
            var documentoComErro    = _helper.CriaDocumentoParaLiberarSimples("C001");
            documentoComErro.DocumentToAllowId = 1;

            var documentoComSucesso = _helper.CriaDocumentoParaLiberarSimples("C002");
            documentoComSucesso.DocumentToAllowId = 2;

            // Both lookups are set to throw, so each document fails on its own.
            _measurementServiceMock
                .Setup(m => m.Get(1))
                .Throws(new InvalidOperationException("erro no primeiro"));

            _measurementServiceMock
                .Setup(m => m.Get(2))
                .Throws(new InvalidOperationException("erro no segundo"));

            var sut = CriaSut();

            var resultado = await sut.AllowBill(
                null,
                new[] { documentoComErro, documentoComSucesso },
                new BillingCalculationProcess()
            );

            // Two documents in and two entries out shows that the failure of the first document
            // does not stop the second from being recorded.
            Assert.That(resultado.result, Has.Count.EqualTo(2));
        }

        #endregion

        #region Progresso

        [Test]
        public async Task AllowBill_DeveInvocarProgressBarParaCadaDocumentoProcessado()
        {
            var documento = _helper.CriaDocumentoParaLiberarSimples("C001");
            documento.DocumentToAllowId = 1;

            _measurementServiceMock
                .Setup(m => m.Get(1))
                .Throws(new InvalidOperationException("erro simulado"));

            int progressoInvocado  = 0;
            // The callback ignores its int argument and only counts calls, so the test checks how
            // many times progress is reported, not what value is passed.
            Action<int> progressBar = _ => progressoInvocado++;

            var sut = CriaSut();

            await sut.AllowBill(progressBar, new[] { documento }, new BillingCalculationProcess());

            Assert.That(progressoInvocado, Is.EqualTo(1));
        }

        [Test]
        public async Task AllowBill_DeveInvocarProgressBarParaCadaUmDosDocumentos()
        {            
            var documento1 = _helper.CriaDocumentoParaLiberarSimples("C001");
            documento1.DocumentToAllowId = 1;

            var documento2 = _helper.CriaDocumentoParaLiberarSimples("C002");
            documento2.DocumentToAllowId = 2;

            // It.IsAny makes the lookup throw for every id, so both documents take the failure
            // path. The expected count of two shows that progress is reported for failed documents
            // too.
            _measurementServiceMock
                .Setup(m => m.Get(It.IsAny<int>()))
                .Throws(new InvalidOperationException("erro simulado"));

            int progressoInvocado   = 0;
            Action<int> progressBar = _ => progressoInvocado++;

            var sut = CriaSut();

            await sut.AllowBill(progressBar, new[] { documento1, documento2 }, new BillingCalculationProcess());

            // One call per document: two documents give a count of two.
            Assert.That(progressoInvocado, Is.EqualTo(2));
        }

        [Test]
        public async Task AllowBill_NaoDeveLancarExcecaoQuandoProgressBarForNulo()
        {
            var documento = _helper.CriaDocumentoParaLiberarSimples("C001");
            documento.DocumentToAllowId = 1;

            _measurementServiceMock
                .Setup(m => m.Get(1))
                .Throws(new InvalidOperationException("erro simulado"));

            var sut = CriaSut();

            // DoesNotThrowAsync awaits the returned task, so an exception raised inside the async
            // method would also be caught here. The failing document checks that a null callback
            // is tolerated on the error path.
            Assert.DoesNotThrowAsync(() =>
                sut.AllowBill(null, new[] { documento }, new BillingCalculationProcess())
            );
        }

        #endregion

        #region Configurações

        [Test]
        public async Task AllowBill_DeveConsultarConfiguracoesUmaVez()
        {
            var documento = _helper.CriaDocumentoParaLiberarSimples("C001");
            documento.DocumentToAllowId = 1;

            // The forced failure shows that the settings read happens even when the only document
            // fails.
            _measurementServiceMock
                .Setup(m => m.Get(1))
                .Throws(new InvalidOperationException("erro simulado"));

            var sut = CriaSut();

            await sut.AllowBill(null, new[] { documento }, new BillingCalculationProcess());

            // Expects exactly one settings read for the whole AllowBill call.
            _settingServiceMock.Verify(s => s.Get(), Times.Once);
        }

        #endregion
    }
}
