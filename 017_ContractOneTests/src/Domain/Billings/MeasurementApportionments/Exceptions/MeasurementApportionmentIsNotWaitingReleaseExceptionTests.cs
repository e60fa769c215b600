/*
 * Tests the not-waiting-release exception for one code. An integer builds a localized message, a
 * string is kept unchanged, and a string with an inner exception keeps both. Each test constructs
 * the exception and checks Message and InnerException.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Billings.MeasurementApportionments.Exceptions;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Billings.MeasurementApportionments.Exceptions
{
    [TestFixture]
    public class MeasurementApportionmentIsNotWaitingReleaseExceptionTests
    {
        [Test]
        public void Construtor_DeveMontarMensagemPadrao_QuandoInformadoCodigoDoRateio()
        {
            // Code 8 is the only format argument, and both sides use the same i18n call, so the
            // test does not depend on which language i18n returns.
            var mensagemEsperada = "A pré-fatura com código {0} não está aguardando liberação para faturamento.".i18n(8);

            var result = new MeasurementApportionmentIsNotWaitingReleaseException(8);

            Assert.That(result.Message, Is.EqualTo(mensagemEsperada));
            Assert.That(result.InnerException, Is.Null);
        }

        [Test]
        public void Construtor_DeveManterMensagem_QuandoInformadaMensagemCustomizada()
        {
            var result = new MeasurementApportionmentIsNotWaitingReleaseException(
                "Mensagem de erro customizada");

            Assert.That(result.Message, Is.EqualTo("Mensagem de erro customizada"));
            Assert.That(result.InnerException, Is.Null);
        }

        [Test]
        public void Construtor_DeveManterMensagemEInnerException_QuandoInformados()
        {
            var innerException = new InvalidOperationException("Erro de origem");

            var result = new MeasurementApportionmentIsNotWaitingReleaseException(
                "Mensagem de erro customizada",
                innerException);

            Assert.That(result.Message, Is.EqualTo("Mensagem de erro customizada"));
            // SameAs, not EqualTo, so the constructor must store the given instance itself.
            Assert.That(result.InnerException, Is.SameAs(innerException));
        }
    }
}
