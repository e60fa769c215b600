using System;
using ContractOne.Common.Localizations;
using ContractOne.Domain.Billings.Exceptions;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Billings.Exceptions
{
    /// <summary>
    /// Valida a exceção usada quando uma fatura não é encontrada.
    /// </summary>
    [TestFixture]
    public class BillingNotFoundExceptionTests
    {
        private const int CodigoFaturamento = 42;
        private const string MensagemPersonalizada = "Falha no faturamento";

        /// <summary>
        /// Garante a mensagem padrão quando a exceção é criada sem texto específico.
        /// </summary>
        [Test]
        public void Constructor_DeveDefinirMensagemPadrao_QuandoNaoReceberMensagemPersonalizada()
        {
            // The default message is a template whose {0} receives the billing code, so 42 yields
            // the text with 42 in place of the placeholder.
            var mensagemEsperada = "Fatura com código {0} não encontrada.".i18n(CodigoFaturamento);

            var sut = new BillingNotFoundException(CodigoFaturamento);
            var result = sut.Message;

            Assert.That(result, Is.EqualTo(mensagemEsperada));
            Assert.That(sut.InnerException, Is.Null);
        }

        /// <summary>
        /// Garante que a mensagem personalizada seja preservada.
        /// </summary>
        [Test]
        public void Constructor_DevePreservarMensagem_QuandoReceberMensagemPersonalizada()
        {
            var mensagemEsperada = MensagemPersonalizada;

            // A string argument selects the custom-message constructor, not the code-based one,
            // and the text is kept as given.
            var sut = new BillingNotFoundException(mensagemEsperada);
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

            // With a message and a cause, both must be kept: the message as given and the cause as
            // the same instance.
            var sut = new BillingNotFoundException(MensagemPersonalizada, causa);
            var result = sut.InnerException;

            Assert.That(result, Is.SameAs(causa));
            Assert.That(sut.Message, Is.EqualTo(MensagemPersonalizada));
        }
    }
}
