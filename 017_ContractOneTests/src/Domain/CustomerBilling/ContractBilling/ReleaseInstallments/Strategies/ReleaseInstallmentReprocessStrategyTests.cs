/*
 * Tests ReleaseInstallmentReprocessStrategy against a mocked reprocess service. The CanHandle
 * tests build one document from each DocumentToAllowDtoHelper factory and expect only the
 * partial-release document to be accepted. The AllowBilling tests check that the strategy passes
 * its arguments to the service exactly once and returns the service's response. Setup builds a
 * fresh mock and helper before each test, and CriaSut wraps that mock, so tests share no setups or
 * recorded calls.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ContractOne.Domain.Billings.BillingCalculations;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseReprocess;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Strategies;
using ContractOne.Domain.Exceptions;
using ContractOne.Tests.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Helpers;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Strategies
{
    [TestFixture]
    public class ReleaseInstallmentReprocessStrategyTests
    {
        /// <summary>
        /// Replaced in Setup for every test, so setups and recorded calls from one test never reach
        /// the next.
        /// </summary>
        private Mock<IReleaseInstallmentReprocessService>   _serviceMock;
        private DocumentToAllowDtoHelper                    _helper;

        [SetUp]
        public void Setup()
        {
            _serviceMock    = new Mock<IReleaseInstallmentReprocessService>();
            _helper         = new DocumentToAllowDtoHelper();
        }

        /// <summary>
        /// Builds the strategy over the current mock; it must be called after Setup has run.
        /// </summary>
        private ReleaseInstallmentReprocessStrategy CriaSut() =>
            new(_serviceMock.Object);

        // ── CanHandle ─────────────────────────────────────────────────────────

        [Test]
        public void CanHandle_DeveRetornarVerdadeiro_QuandoTipoForParcial()
        {
            var documento  = _helper.CriaDocumentoParaLiberarParcial();
            var sut        = CriaSut();

            // Every CanHandle test passes false as the second argument, so only the document kind
            // changes between them.
            var resultado = sut.CanHandle(documento, false);

            Assert.That(resultado, Is.True);
        }

        [Test]
        public void CanHandle_DeveRetornarFalso_QuandoTipoForSimples()
        {
            // The same contract code is used in the grouped test as well, so the document kind is
            // the only difference between the two.
            var documento  = _helper.CriaDocumentoParaLiberarSimples("C001");
            var sut        = CriaSut();

            var resultado = sut.CanHandle(documento, false);

            Assert.That(resultado, Is.False);
        }

        [Test]
        public void CanHandle_DeveRetornarFalso_QuandoTipoForAgrupado()
        {
            var documento  = _helper.CriaDocumentoParaLiberarAgrupado("C001");
            var sut        = CriaSut();

            var resultado = sut.CanHandle(documento, false);

            Assert.That(resultado, Is.False);
        }

        [Test]
        public void CanHandle_DeveRetornarFalso_QuandoTipoForNaoDefinido()
        {
            var documento  = _helper.CriaDocumentoParaLiberarNaoDefinido();
            var sut        = CriaSut();

            var resultado = sut.CanHandle(documento, false);

            Assert.That(resultado, Is.False);
        }

        // ── AllowBilling ──────────────────────────────────────────────────────

        [Test]
        public async Task AllowBilling_DeveDelegarParaServicoReprocessamento_QuandoEntradaForValida()
        {
            var documentos      = new[] { _helper.CriaDocumentoParaLiberarParcial() };
            var billingCalcProcess = new BillingCalculationProcess();

            // The loose It.IsAny matchers let the call succeed whatever arguments arrive; the
            // exact arguments are checked afterwards by Verify.
            _serviceMock
                .Setup(s => s.AllowBilling(It.IsAny<Action<int>?>(), It.IsAny<IEnumerable<DocumentToAllowDto>>(), It.IsAny<BillingCalculationProcess>()))
                .ReturnsAsync(new ContractOneResultResponse());

            var sut = CriaSut();

            await sut.AllowBilling(null, documentos, billingCalcProcess);

            // Passes only if the service received a null callback, this same array and this same
            // process object in a single call.
            _serviceMock.Verify(
                s => s.AllowBilling(null, documentos, billingCalcProcess),
                Times.Once);
        }

        [Test]
        public async Task AllowBilling_DeveRetornarResultadoDoServico_QuandoEntradaForValida()
        {
            var resposta = new ContractOneResultResponse();
            // Gives the service's response one recorded entry, and the final count check depends
            // on that entry.
            resposta.result.AddSuccess(1);
            var documento       = _helper.CriaDocumentoParaLiberarParcial();
            var billingCalcProcess = new BillingCalculationProcess();

            _serviceMock
                .Setup(s => s.AllowBilling(It.IsAny<Action<int>?>(), It.IsAny<IEnumerable<DocumentToAllowDto>>(), It.IsAny<BillingCalculationProcess>()))
                .ReturnsAsync(resposta);

            var sut = CriaSut();

            var resultado = await sut.AllowBilling(null, new[] { documento }, billingCalcProcess);

            // A count of one shows that the strategy returned the service's response.
            Assert.That(resultado.result, Has.Count.EqualTo(1));
        }
    }
}
