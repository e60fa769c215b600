/*
 * Checks the three constructors of InstallmentDoesNotFoundException. An integer id must appear as
 * text in the message, a string message must be used exactly as given, and a message with an inner
 * exception must keep both, with the inner exception being the very instance passed in.
 */
using ContractOne.Domain.Contracts.ContractLines.Installments.Exceptions;
using NUnit.Framework;
using System;

namespace ContractOne.Tests.Domain.Contracts.ContractLines.Installments.Exceptions
{
    [TestFixture]
    public class InstallmentDoesNotFoundExceptionTests
    {
        /// <summary>
        /// Only the digits are checked, so the wording around the id is free to change without
        /// breaking this test.
        /// </summary>
        [Test]
        public void Constructor_DeveFormatarMensagemComIdDaParcela_QuandoIdForInformado()
        {
            // Arrange
            var sut = new InstallmentDoesNotFoundException(33);

            // Assert
            Assert.That(sut.Message, Does.Contain("33"));
        }

        [Test]
        public void Constructor_DeveDefinirMensagemInformada_QuandoMensagemForInformada()
        {
            // Arrange
            var sut = new InstallmentDoesNotFoundException("Mensagem customizada");

            // Assert
            Assert.That(sut.Message, Is.EqualTo("Mensagem customizada"));
        }

        [Test]
        public void Constructor_DeveDefinirMensagemEExcecaoInterna_QuandoAmbosForemInformados()
        {
            // Arrange
            var excecaoInterna = new InvalidOperationException("Erro interno");
            var sut = new InstallmentDoesNotFoundException("Mensagem customizada", excecaoInterna);

            // Assert
            Assert.Multiple(() =>
            {
                Assert.That(sut.Message, Is.EqualTo("Mensagem customizada"));
                // Is.SameAs checks reference identity, so wrapping or copying the inner exception
                // would fail here even if its message matched.
                Assert.That(sut.InnerException, Is.SameAs(excecaoInterna));
            });
        }
    }
}
