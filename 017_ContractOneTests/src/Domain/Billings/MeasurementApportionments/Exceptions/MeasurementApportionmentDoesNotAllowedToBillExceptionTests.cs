/*
 * Tests the not-allowed-to-bill exception through its three constructors. The numeric pair yields
 * a localized template, a single string is kept as the message, and a string plus an inner
 * exception keeps both. Each test checks only Message and InnerException on a freshly built
 * instance.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Billings.MeasurementApportionments.Exceptions;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Billings.MeasurementApportionments.Exceptions
{
    [TestFixture]
    public class MeasurementApportionmentDoesNotAllowedToBillExceptionTests
    {
        [Test]
        public void Construtor_DeveMontarMensagemPadrao_QuandoInformadosRateioEContrato()
        {
            // The expectation is built with the same i18n template and the same 5 and 6, so a
            // swapped argument order in the constructor would make the two texts differ.
            var mensagemEsperada = "O Documento Nº{0}, do contrato Nº{1} não está liberado para faturar".i18n(5, 6);

            var result = new MeasurementApportionmentDoesNotAllowedToBillException(5, 6);

            Assert.That(result.Message, Is.EqualTo(mensagemEsperada));
            // Null here shows the numeric constructor attaches no inner exception of its own.
            Assert.That(result.InnerException, Is.Null);
        }

        [Test]
        public void Construtor_DeveManterMensagem_QuandoInformadaMensagemCustomizada()
        {
            var result = new MeasurementApportionmentDoesNotAllowedToBillException(
                "Mensagem de erro customizada");

            Assert.That(result.Message, Is.EqualTo("Mensagem de erro customizada"));
            Assert.That(result.InnerException, Is.Null);
        }

        [Test]
        public void Construtor_DeveManterMensagemEInnerException_QuandoInformados()
        {
            var innerException = new InvalidOperationException("Erro de origem");

            var result = new MeasurementApportionmentDoesNotAllowedToBillException(
                "Mensagem de erro customizada",
                innerException);

            Assert.That(result.Message, Is.EqualTo("Mensagem de erro customizada"));
            Assert.That(result.InnerException, Is.SameAs(innerException));
        }
    }
}
