using System;
using ContractOne.Common.Localizations;
using ContractOne.Domain.Billings.Exceptions;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Billings.Exceptions
{
    /// <summary>
    /// Valida a exceção usada para bloquear alteração de nota fiscal em fatura com pedido vinculado.
    /// </summary>
    [TestFixture]
    public class InvoiceModificationNotAllowedExceptionTests
    {
        private const string MensagemPersonalizada = "Falha no faturamento";

        /// <summary>
        /// Garante a mensagem padrão quando a exceção é criada sem texto específico.
        /// </summary>
        [Test]
        public void Constructor_DeveDefinirMensagemPadrao_QuandoNaoReceberMensagemPersonalizada()
        {
            // The expected default is localized the same way as in the exception, so both sides
            // agree in any culture.
            var mensagemEsperada = "Não é possível alterar nota fiscal em documento faturado quando há pedido de venda vinculado.".i18n();

            var sut = new InvoiceModificationNotAllowedException();
            var result = sut.Message;

            Assert.That(result, Is.EqualTo(mensagemEsperada));
            // No inner exception is set when the exception is created without arguments.
            Assert.That(sut.InnerException, Is.Null);
        }

        /// <summary>
        /// Garante que a mensagem personalizada seja preservada.
        /// </summary>
        [Test]
        public void Constructor_DevePreservarMensagem_QuandoReceberMensagemPersonalizada()
        {
            var mensagemEsperada = MensagemPersonalizada;

            // A custom message fully replaces the default and is returned exactly as given.
            var sut = new InvoiceModificationNotAllowedException(mensagemEsperada);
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

            // The message and the cause are both checked so that neither overload argument is
            // dropped.
            var sut = new InvoiceModificationNotAllowedException(MensagemPersonalizada, causa);
            var result = sut.InnerException;

            Assert.That(result, Is.SameAs(causa));
            Assert.That(sut.Message, Is.EqualTo(MensagemPersonalizada));
        }
    }
}
