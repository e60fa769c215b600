/*
 * Tests the not-found exception for a single apportionment. One integer code produces a localized
 * message, while the string overloads keep the caller's text and, optionally, the inner exception.
 * Each case asserts only Message and InnerException.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Billings.MeasurementApportionments.Exceptions;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Billings.MeasurementApportionments.Exceptions
{
    [TestFixture]
    public class MeasurementApportionmentDontFoundExceptionTests
    {
        [Test]
        public void Construtor_DeveMontarMensagemPadrao_QuandoInformadoCodigoDoRateio()
        {
            // Code 7 fills the single {0} placeholder, so the expected text holds it inside square
            // brackets, and the constructor must use this exact template to match.
            var mensagemEsperada = "Rateio da medição [{0}] não encontrado.".i18n(7);

            var result = new MeasurementApportionmentDontFoundException(7);

            Assert.That(result.Message, Is.EqualTo(mensagemEsperada));
            Assert.That(result.InnerException, Is.Null);
        }

        [Test]
        public void Construtor_DeveManterMensagem_QuandoInformadaMensagemCustomizada()
        {
            var result = new MeasurementApportionmentDontFoundException(
                "Mensagem de erro customizada");

            Assert.That(result.Message, Is.EqualTo("Mensagem de erro customizada"));
            Assert.That(result.InnerException, Is.Null);
        }

        [Test]
        public void Construtor_DeveManterMensagemEInnerException_QuandoInformados()
        {
            var innerException = new InvalidOperationException("Erro de origem");

            var result = new MeasurementApportionmentDontFoundException(
                "Mensagem de erro customizada",
                innerException);

            Assert.That(result.Message, Is.EqualTo("Mensagem de erro customizada"));
            // Reference identity is required; an inner exception that is rebuilt or wrapped fails
            // this check.
            Assert.That(result.InnerException, Is.SameAs(innerException));
        }
    }
}
