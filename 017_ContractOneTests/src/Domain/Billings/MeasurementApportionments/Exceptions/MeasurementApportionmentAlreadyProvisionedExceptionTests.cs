/*
 * Tests the three constructors of the already-provisioned exception: one formats a default message
 * from two numbers, and the other two keep a caller's message, one of them with an inner
 * exception. Each test builds the exception directly and checks only Message and InnerException,
 * with no shared state between tests.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Billings.MeasurementApportionments.Exceptions;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Billings.MeasurementApportionments.Exceptions
{
    [TestFixture]
    public class MeasurementApportionmentAlreadyProvisionedExceptionTests
    {
        [Test]
        public void Construtor_DeveMontarMensagemPadrao_QuandoInformadosRateioEContrato()
        {
            // The expected text goes through the same i18n call with the same arguments 5 and 6,
            // so the assertion holds whatever i18n returns, provided the constructor formats this
            // template in the same argument order.
            var mensagemEsperada = "O Documento Nº{0}, do contrato Nº{1} já foi faturado.".i18n(5, 6);

            var result = new MeasurementApportionmentAlreadyProvisionedException(5, 6);

            Assert.That(result.Message, Is.EqualTo(mensagemEsperada));
            Assert.That(result.InnerException, Is.Null);
        }

        [Test]
        public void Construtor_DeveManterMensagem_QuandoInformadaMensagemCustomizada()
        {
            var result = new MeasurementApportionmentAlreadyProvisionedException(
                "Mensagem de erro customizada");

            Assert.That(result.Message, Is.EqualTo("Mensagem de erro customizada"));
            Assert.That(result.InnerException, Is.Null);
        }

        [Test]
        public void Construtor_DeveManterMensagemEInnerException_QuandoInformados()
        {
            var innerException = new InvalidOperationException("Erro de origem");

            var result = new MeasurementApportionmentAlreadyProvisionedException(
                "Mensagem de erro customizada",
                innerException);

            Assert.That(result.Message, Is.EqualTo("Mensagem de erro customizada"));
            // SameAs checks reference identity, so the exception must keep the exact instance
            // passed in, not a copy or a wrapper.
            Assert.That(result.InnerException, Is.SameAs(innerException));
        }
    }
}
