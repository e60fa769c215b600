/*
 * NUnit tests for ReleaseInstallmentGroupStrategy, checking which documents its CanHandle accepts
 * and that AllowBilling hands its work to IReleaseInstallmentGroupService. CanHandle should accept
 * the document from CriaDocumentoParaLiberarAgrupado, and accept the document from
 * CriaDocumentoParaLiberarNaoDefinido only when its boolean argument is true. It should reject the
 * simple and partial documents. AllowBilling should call the mocked service once with the same
 * arguments and return that service's response unchanged.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ContractOne.Domain.Billings.BillingCalculations;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseGroup;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Strategies;
using ContractOne.Domain.Exceptions;
using ContractOne.Tests.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Helpers;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Strategies
{
    [TestFixture]
    public class ReleaseInstallmentGroupStrategyTests
    {
        /// <summary>
        /// Recreated in Setup before every test, so setups and recorded calls from one test never
        /// reach another.
        /// </summary>
        private Mock<IReleaseInstallmentGroupService> _serviceMock;
        private DocumentToAllowDtoHelper _helper;

        [SetUp]
        public void Setup()
        {
            _serviceMock = new Mock<IReleaseInstallmentGroupService>();
            _helper = new DocumentToAllowDtoHelper();
        }

        /// <summary>
        /// Each test builds its strategy around the current mock, so the Verify calls inspect
        /// exactly the calls this strategy made.
        /// </summary>
        private ReleaseInstallmentGroupStrategy CriaSut() => new(_serviceMock.Object);

        [Test]
        public void CanHandle_DeveRetornarVerdadeiro_QuandoTipoForAgrupado()
        {
            // Arrange
            var documento = _helper.CriaDocumentoParaLiberarAgrupado("C001");
            var sut = CriaSut();

            // Act
            var resultado = sut.CanHandle(documento, false);

            // Assert
            Assert.That(resultado, Is.True);
        }

        /// <summary>
        /// With the same document, the test at 59 passes false and expects false. So for this
        /// document type the boolean argument alone decides the answer.
        /// </summary>
        [Test]
        public void CanHandle_DeveRetornarVerdadeiro_QuandoTipoForNaoDefinidoEOrigemForAgrupamento()
        {
            // Arrange
            var documento = _helper.CriaDocumentoParaLiberarNaoDefinido();
            var sut = CriaSut();

            // Act
            var resultado = sut.CanHandle(documento, true);

            // Assert
            Assert.That(resultado, Is.True);
        }

        [Test]
        public void CanHandle_DeveRetornarFalso_QuandoTipoForNaoDefinidoESemOrigemAgrupamento()
        {
            // Arrange
            var documento = _helper.CriaDocumentoParaLiberarNaoDefinido();
            var sut = CriaSut();

            // Act
            var resultado = sut.CanHandle(documento, false);

            // Assert
            Assert.That(resultado, Is.False);
        }

        /// <summary>
        /// The simple and partial cases pass false, so they check rejection without the flag that
        /// the undefined case depends on.
        /// </summary>
        [Test]
        public void CanHandle_DeveRetornarFalso_QuandoTipoForSimples()
        {
            // Arrange
            var documento = _helper.CriaDocumentoParaLiberarSimples("C001");
            var sut = CriaSut();

            // Act
            var resultado = sut.CanHandle(documento, false);

            // Assert
            Assert.That(resultado, Is.False);
        }

        [Test]
        public void CanHandle_DeveRetornarFalso_QuandoTipoForParcial()
        {
            // Arrange
            var documento = _helper.CriaDocumentoParaLiberarParcial();
            var sut = CriaSut();

            // Act
            var resultado = sut.CanHandle(documento, false);

            // Assert
            Assert.That(resultado, Is.False);
        }

        [Test]
        public async Task AllowBilling_DeveDelegarParaServicoAgrupado_QuandoEntradaForValida()
        {
            // Arrange
            var documento = _helper.CriaDocumentoParaLiberarAgrupado("C001");
            var documentos = new[] { documento };
            var billingCalcProcess = new BillingCalculationProcess();

            // It.IsAny makes the setup match any arguments, so the call succeeds whatever the
            // strategy passes. The exact-argument check happens in Verify below.
            _serviceMock
                .Setup(s => s.AllowBill(It.IsAny<Action<int>>(), It.IsAny<IEnumerable<DocumentToAllowDto>>(), It.IsAny<BillingCalculationProcess>()))
                .ReturnsAsync(new ContractOneResultResponse());

            // The null callback is passed straight through. Verify expects null too, so the
            // strategy must not swap in its own callback.
            var sut = CriaSut();

            // Act
            await sut.AllowBilling(null, documentos, billingCalcProcess);

            // Assert
            _serviceMock.Verify(
                s => s.AllowBill(null, documentos, billingCalcProcess),
                Times.Once);
        }

        /// <summary>
        /// Adds one success so the count check ties the returned value to this particular response.
        /// </summary>
        [Test]
        public async Task AllowBilling_DeveRetornarResultadoDoServico_QuandoEntradaForValida()
        {
            // Arrange
            var resposta = new ContractOneResultResponse();
            // After this line result holds one entry, so a count of one can only come from this
            // response. The instance below must not be replaced by a new one.
            resposta.result.AddSuccess(1);

            var documento = _helper.CriaDocumentoParaLiberarAgrupado("C001");
            var billingCalcProcess = new BillingCalculationProcess();

            _serviceMock
                .Setup(s => s.AllowBill(It.IsAny<Action<int>>(), It.IsAny<IEnumerable<DocumentToAllowDto>>(), It.IsAny<BillingCalculationProcess>()))
                .ReturnsAsync(resposta);

            // The array is built inline here because this test checks only the returned value, not
            // the arguments.
            var sut = CriaSut();

            // Act
            var resultado = await sut.AllowBilling(null, new[] { documento }, billingCalcProcess);

            // Assert
            Assert.That(resultado.result, Has.Count.EqualTo(1));
        }
    }
}
