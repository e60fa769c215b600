/*
 * NUnit tests for the three constructors of DocumentNotFoundException: the type-and-entry
 * constructor must build the not-found message, and the other two must keep the text and inner
 * exception they are given.
 */
using ContractOne.Domain.Sbo.Documents.Exceptions;
using ContractOne.Common.Sbo.Documents;
using ContractOne.Common.Localizations;
using NUnit.Framework;
using System;

namespace ContractOne.Tests.Domain.Sbo.Documents
{
    [TestFixture]
    public class DocumentNotFoundExceptionTests
    {
        /// <summary>
        /// Format text where {0} receives the document type's name and {1} the entry number.
        /// </summary>
        private const string MensagemPadraoComPlaceholder = "Não foi possível localizar [{0}] Nº[{1}] no SAP.";

        [Test]
        public void ConstrutorComDocObjectTypeEDocEntry_DeveConfigurarMensagemCorreta()
        {
            // Arrange
            var docObjectType = eDocObjectType.oInvoices;
            var docEntry = 123;
            // The expected text goes through the same i18n call, so the assertion matches whatever
            // that call returns, not a fixed literal.
            var mensagemEsperada = MensagemPadraoComPlaceholder.i18n(DocObjectType.GetName(docObjectType), docEntry);

            // Act
            var sut = new DocumentNotFoundException(docObjectType, docEntry);

            // Assert
            Assert.That(sut.Message, Is.EqualTo(mensagemEsperada));
        }

        [Test]
        public void ConstrutorComMensagem_DeveConfigurarMensagemCorreta()
        {
            // Act
            var sut = new DocumentNotFoundException("Mensagem customizada");

            // Assert
            Assert.That(sut.Message, Is.EqualTo("Mensagem customizada"));
        }

        [Test]
        public void ConstrutorComMensagemEInnerException_DeveConfigurarPropriedadesCorretamente()
        {
            // Arrange
            var inner = new Exception("Inner error");

            // Act
            var sut = new DocumentNotFoundException("Mensagem customizada", inner);

            // Assert
            Assert.That(sut.Message, Is.EqualTo("Mensagem customizada"));
            // Exception does not override Equals, so this passes only for the same inner instance.
            Assert.That(sut.InnerException, Is.EqualTo(inner));
        }
    }
}
