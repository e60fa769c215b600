/*
 * Unit tests for FileSaveException, written with NUnit. Given only a file path, the constructor
 * must build its message from the placeholder template through i18n. Given a message and an inner
 * exception, it must keep both exactly as passed. The other tests check the DomainException base
 * type and that the exception survives a throw and catch through Assert.Throws. The tests share
 * only the three constants below, with no mutable state, so they can run in any order.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Exceptions;
using ContractOne.Domain.Exceptions.Helpers;

namespace ContractOne.Tests.Domain.Exceptions.Helpers
{
    [TestFixture]
    public class FileSaveExceptionTests
    {
        private const string CaminhoArquivoValido = "C:\\temp\\contrato.pdf";
        private const string MensagemPadraoComPlaceholder = "Erro ao salvar o arquivo: {0}.";
        private const string MensagemPersonalizada = "Falha ao salvar arquivo no repositorio remoto.";

        [Test]
        public void Construtor_DeveMontarMensagemComCaminhoDoArquivo_QuandoCaminhoForInformado()
        {
            // -- Arrange
            var caminhoArquivo = CaminhoArquivoValido;
            // The expected text comes from the same template and i18n call, so the assertion
            // passes only if the constructor produces exactly this result for the given path.
            var mensagemEsperada = MensagemPadraoComPlaceholder.i18n(caminhoArquivo);

            // -- Act
            var sut = new FileSaveException(caminhoArquivo);

            // -- Assert
            Assert.Multiple(() =>
            {
                Assert.That(sut.Message, Is.EqualTo(mensagemEsperada));
                // Containment is checked besides equality because a template without the
                // placeholder would still let the equality pass, since i18n is applied on both
                // sides.
                Assert.That(sut.Message, Does.Contain(caminhoArquivo));
            });
        }

        [Test]
        public void Construtor_DeveDefinirMensagemEInnerException_QuandoAmbosForemInformados()
        {
            // -- Arrange
            var mensagem = MensagemPersonalizada;
            var innerException = new InvalidOperationException("Disco sem espaco disponivel.");

            // -- Act
            var sut = new FileSaveException(mensagem, innerException);

            // -- Assert
            Assert.Multiple(() =>
            {
                Assert.That(sut.Message, Is.EqualTo(mensagem));
                // Is.SameAs checks reference identity, so a wrapped or copied inner exception
                // would fail.
                Assert.That(sut.InnerException, Is.SameAs(innerException));
            });
        }

        [Test]
        public void FileSaveException_DeveSerUmaDomainException_QuandoInstanciada()
        {
            // -- Arrange
            // -- Act
            var sut = new FileSaveException(CaminhoArquivoValido);

            // -- Assert
            Assert.That(sut, Is.InstanceOf<DomainException>());
        }

        [Test]
        public void FileSaveException_DeveSerLancavelECapturavel_QuandoUsadaEmFluxoDeExcecao()
        {
            // -- Arrange
            var caminhoArquivo = CaminhoArquivoValido;

            // -- Act
            var exception = Assert.Throws<FileSaveException>(() =>
            {
                // Assert.Throws matches the exact type, so throwing a subclass of
                // FileSaveException here would fail the test.
                throw new FileSaveException(caminhoArquivo);
            });

            // -- Assert
            Assert.That(exception.Message, Does.Contain(caminhoArquivo));
        }
    }
}
