/*
 * Tests the plural not-found exception. A single string holding the codes fills a localized
 * template, and a message with an inner exception is kept unchanged. There is no message-only
 * test: the one-string call yields the template, so the caller's own text is kept only through the
 * two-argument form.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Billings.MeasurementApportionments.Exceptions;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Billings.MeasurementApportionments.Exceptions
{
    [TestFixture]
    public class MeasurementApportionmentsNotFoundExceptionTests
    {
        [Test]
        public void Construtor_DeveMontarMensagemPadrao_QuandoInformadosCodigosDosRateios()
        {
            // "1, 2" is passed already joined and fills {0} as one value, so any joining of codes
            // is up to the caller.
            var mensagemEsperada =
                "Os seguintes registros para faturamento não foram encontrados: {0}"
                    .i18n("1, 2");

            var result = new MeasurementApportionmentsNotFoundException("1, 2");

            Assert.That(result.Message, Is.EqualTo(mensagemEsperada));
            Assert.That(result.InnerException, Is.Null);
        }

        [Test]
        public void Construtor_DeveManterMensagemEInnerException_QuandoInformados()
        {
            var innerException = new InvalidOperationException("Erro de origem");

            var result = new MeasurementApportionmentsNotFoundException(
                "Mensagem de erro customizada",
                innerException);

            Assert.That(result.Message, Is.EqualTo("Mensagem de erro customizada"));
            Assert.That(result.InnerException, Is.SameAs(innerException));
        }
    }
}
