/*
 * Exercises three constructors of UsageNotFoundException: no arguments, message only, and message
 * with an inner exception. The expected default message is built through the same i18n extension,
 * so the test follows whatever text localization returns rather than a fixed string.
 */
using System;
using ContractOne.Common.Localizations;
using ContractOne.Domain.Sbo.Usages;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Sbo.Usages
{
    [TestFixture]
    public class UsageNotFoundExceptionTests
    {
        [Test]
        public void Construtor_DeveUsarMensagemPadrao_QuandoNaoInformadaMensagem()
        {
            var mensagemEsperada = "Utilização não informada".i18n();

            var result = new UsageNotFoundException();

            Assert.That(result.Message, Is.EqualTo(mensagemEsperada));
            // The parameterless and message-only forms must both leave InnerException null.
            Assert.That(result.InnerException, Is.Null);
        }

        [Test]
        public void Construtor_DeveManterMensagem_QuandoInformadaMensagem()
        {
            var mensagem = "Utilização não informada na linha 1";

            var result = new UsageNotFoundException(mensagem);

            Assert.That(result.Message, Is.EqualTo(mensagem));
            Assert.That(result.InnerException, Is.Null);
        }

        [Test]
        public void Construtor_DeveManterMensagemEInnerException_QuandoInformados()
        {
            var innerException = new InvalidOperationException("Erro de origem");

            var result = new UsageNotFoundException("Mensagem customizada", innerException);

            Assert.That(result.Message, Is.EqualTo("Mensagem customizada"));
            // Is.SameAs checks reference identity, so the exception must keep the given instance
            // instead of wrapping or copying it.
            Assert.That(result.InnerException, Is.SameAs(innerException));
        }
    }
}
