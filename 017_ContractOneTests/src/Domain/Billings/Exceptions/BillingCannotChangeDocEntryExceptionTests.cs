using System;
using ContractOne.Common.Localizations;
using ContractOne.Domain.Billings.Exceptions;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Billings.Exceptions
{
    /// <summary>
    /// Valida a exceção usada para bloquear alteração de nota fiscal sem status provisionado.
    /// </summary>
    [TestFixture]
    public class BillingCannotChangeDocEntryExceptionTests
    {
        private const string MensagemPersonalizada = "Falha no faturamento";

        /// <summary>
        /// Garante a mensagem padrão quando a exceção é criada sem texto específico.
        /// </summary>
        [Test]
        public void Constructor_DeveDefinirMensagemPadrao_QuandoNaoReceberMensagemPersonalizada()
        {
            // The expected text goes through i18n too, so the test holds in whatever culture it
            // runs.
            var mensagemEsperada = "Não é possível alterar nota fiscal. Documento não está com status provisionado.".i18n();

            var sut = new BillingCannotChangeDocEntryException();
            var result = sut.Message;

            Assert.That(result, Is.EqualTo(mensagemEsperada));
            // The parameterless constructor must not attach an inner exception.
            Assert.That(sut.InnerException, Is.Null);
        }

        /// <summary>
        /// Garante que a mensagem personalizada seja preservada.
        /// </summary>
        [Test]
        public void Constructor_DevePreservarMensagem_QuandoReceberMensagemPersonalizada()
        {
            var mensagemEsperada = MensagemPersonalizada;

            // A caller's message replaces the default text unchanged and is not run through i18n.
            var sut = new BillingCannotChangeDocEntryException(mensagemEsperada);
            var result = sut.Message;

            Assert.That(result, Is.EqualTo(mensagemEsperada));
            Assert.That(sut.InnerException, Is.Null);
        }

        /// <summary>
        /// Garante que a exceção interna original seja preservada.
        /// </summary>
        [Test]
        public void Constructor_DevePreservarCausa_QuandoReceberExcecaoInterna()
        {
            var causa = new InvalidOperationException("Falha na integração");

            // The cause must be the same instance passed in, so the original stack and details
            // stay reachable.
            var sut = new BillingCannotChangeDocEntryException(MensagemPersonalizada, causa);
            var result = sut.InnerException;

            Assert.That(result, Is.SameAs(causa));
            Assert.That(sut.Message, Is.EqualTo(MensagemPersonalizada));
        }
    }
}
