/*
 * Unit tests for SapDocumentSaveException. Given only an error text, the constructor must embed it
 * in the placeholder template through i18n. Given a message and an inner exception, it must keep
 * both as passed. The remaining tests check the DomainException base type and that the embedded
 * error text is still readable after the exception is thrown and caught.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Exceptions;
using ContractOne.Domain.Exceptions.Helpers;

namespace ContractOne.Tests.Domain.Exceptions.Helpers
{
    [TestFixture]
    public class SapDocumentSaveExceptionTests
    {
        /// <summary>
        /// This error text goes to the single-argument constructor and fills the {0} slot of the
        /// template below.
        /// </summary>
        private const string MensagemErroSap = "Documento bloqueado por outro usuario.";
        private const string MensagemPadraoComPlaceholder = "Erro ao salvar o documento no SAP: {0}.";
        private const string MensagemPersonalizada = "Falha na integracao com o SAP durante o salvamento.";

        [Test]
        public void Construtor_DeveMontarMensagemComErroDoSap_QuandoMensagemDeErroForInformada()
        {
            // -- Arrange
            var mensagemErro = MensagemErroSap;
            var mensagemEsperada = MensagemPadraoComPlaceholder.i18n(mensagemErro);

            // -- Act
            var sut = new SapDocumentSaveException(mensagemErro);

            // -- Assert
            Assert.Multiple(() =>
            {
                Assert.That(sut.Message, Is.EqualTo(mensagemEsperada));
                // Containment is asserted besides equality because a template without the
                // placeholder would still let the equality pass if i18n returned it unchanged on
                // both sides.
                Assert.That(sut.Message, Does.Contain(mensagemErro));
            });
        }

        [Test]
        public void Construtor_DeveDefinirMensagemEInnerException_QuandoAmbosForemInformados()
        {
            // -- Arrange
            var mensagem = MensagemPersonalizada;
            var innerException = new InvalidOperationException("Timeout na chamada RFC do SAP.");

            // -- Act
            var sut = new SapDocumentSaveException(mensagem, innerException);

            // -- Assert
            Assert.Multiple(() =>
            {
                // The two-argument constructor skips the template: Message must equal the given
                // text exactly, and InnerException must be the same instance.
                Assert.That(sut.Message, Is.EqualTo(mensagem));
                Assert.That(sut.InnerException, Is.SameAs(innerException));
            });
        }

        [Test]
        public void SapDocumentSaveException_DeveSerUmaDomainException_QuandoInstanciada()
        {
            // -- Arrange
            // -- Act
            var sut = new SapDocumentSaveException(MensagemErroSap);

            // -- Assert
            Assert.That(sut, Is.InstanceOf<DomainException>());
        }

        [Test]
        public void SapDocumentSaveException_DeveSerLancavelECapturavel_QuandoUsadaEmFluxoDeExcecao()
        {
            // -- Arrange
            var mensagemErro = MensagemErroSap;

            // -- Act
            var exception = Assert.Throws<SapDocumentSaveException>(() =>
            {
                throw new SapDocumentSaveException(mensagemErro);
            });

            // -- Assert
            Assert.That(exception.Message, Does.Contain(mensagemErro));
        }
    }
}
