/*
 * Unit tests for NoAppAssociatedException, which has three constructors. The parameterless one
 * fills the template's {0} slot with Environment.NewLine. The second takes a message, and the
 * third takes a message and an inner exception. Each test builds a fresh instance. The remaining
 * tests check the DomainException base type and that the default message comes back unchanged
 * after the exception is thrown and caught.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Exceptions;
using ContractOne.Domain.Exceptions.Helpers;

namespace ContractOne.Tests.Domain.Exceptions.Helpers
{
    [TestFixture]
    public class NoAppAssociatedExceptionTests
    {
        /// <summary>
        /// The {0} slot sits between the two sentences, so the filled message puts them on separate
        /// lines.
        /// </summary>
        private const string MensagemPadraoComPlaceholder = "Não há aplicativo associado para abrir este tipo de arquivo.{0}Associe um app padrão para a extensão ou instale um leitor adequado.";
        private const string MensagemPersonalizada = "Nenhum leitor de PDF encontrado na estação.";

        [Test]
        public void Construtor_DeveMontarMensagemPadraoComQuebraDeLinha_QuandoNenhumParametroForInformado()
        {
            // -- Arrange
            var mensagemEsperada = MensagemPadraoComPlaceholder.i18n(Environment.NewLine);

            // -- Act
            var sut = new NoAppAssociatedException();

            // -- Assert
            Assert.Multiple(() =>
            {
                Assert.That(sut.Message, Is.EqualTo(mensagemEsperada));
                // This checks the line break on its own, apart from the equality, so a failure
                // shows whether the break itself is missing.
                Assert.That(sut.Message, Does.Contain(Environment.NewLine));
            });
        }

        [Test]
        public void Construtor_DeveDefinirMensagemPersonalizada_QuandoApenasMensagemForInformada()
        {
            // -- Arrange
            var mensagem = MensagemPersonalizada;

            // -- Act
            var sut = new NoAppAssociatedException(mensagem);

            // -- Assert
            Assert.That(sut.Message, Is.EqualTo(mensagem));
        }

        [Test]
        public void Construtor_DeveDefinirMensagemEInnerException_QuandoAmbosForemInformados()
        {
            // -- Arrange
            var mensagem = MensagemPersonalizada;
            var innerException = new InvalidOperationException("Registro de app ausente no SO.");

            // -- Act
            var sut = new NoAppAssociatedException(mensagem, innerException);

            // -- Assert
            Assert.Multiple(() =>
            {
                Assert.That(sut.Message, Is.EqualTo(mensagem));
                Assert.That(sut.InnerException, Is.SameAs(innerException));
            });
        }

        [Test]
        public void NoAppAssociatedException_DeveSerUmaDomainException_QuandoInstanciada()
        {
            // -- Arrange
            // -- Act
            var sut = new NoAppAssociatedException();

            // -- Assert
            Assert.That(sut, Is.InstanceOf<DomainException>());
        }

        [Test]
        public void NoAppAssociatedException_DeveSerLancavelECapturavel_QuandoUsadaEmFluxoDeExcecao()
        {
            // -- Arrange
            var mensagemEsperada = MensagemPadraoComPlaceholder.i18n(Environment.NewLine);

            // -- Act
            var exception = Assert.Throws<NoAppAssociatedException>(() =>
            {
                throw new NoAppAssociatedException();
            });

            // -- Assert
            Assert.That(exception.Message, Is.EqualTo(mensagemEsperada));
        }
    }
}
