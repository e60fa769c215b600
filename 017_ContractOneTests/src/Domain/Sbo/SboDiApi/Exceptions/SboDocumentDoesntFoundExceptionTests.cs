/*
 * Checks SboDocumentDoesntFoundException, whose main constructor takes a document number rather
 * than a message. The expected text is built by localizing a template and placing the number in
 * it, while the message and message-plus-inner constructors must keep their arguments unchanged.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Sbo.SboDiApi.Exceptions;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Sbo.SboDiApi.Exceptions;

[TestFixture]
public class SboDocumentDoesntFoundExceptionTests
{
    /// <summary>
    /// The expected message is built from this text, so it must stay word for word the same as the
    /// template the exception formats.
    /// </summary>
    private const string MensagemPadraoComPlaceholder =
        "Não foi possível localizar registro número [{0}] no SAP.";

    [Test]
    public void ConstrutorComDocEntry_DeveConfigurarMensagemComNumeroDoDocumento()
    {
        // Arrange
        var docEntry = 8474;
        // i18n is given docEntry as the value for {0}; in the untranslated template 8474 gives
        // "...registro número [8474] no SAP.".
        var mensagemEsperada = MensagemPadraoComPlaceholder.i18n(docEntry);

        // Act
        var sut = new SboDocumentDoesntFoundException(docEntry);

        // Assert
        Assert.That(sut.Message, Is.EqualTo(mensagemEsperada));
    }

    [Test]
    public void ConstrutorComMensagem_DeveConfigurarMensagemInformada()
    {
        // Arrange
        var sut = new SboDocumentDoesntFoundException("Mensagem customizada");

        // Assert
        Assert.That(sut.Message, Is.EqualTo("Mensagem customizada"));
    }

    [Test]
    public void ConstrutorComMensagemEInnerException_DeveConfigurarPropriedadesCorretamente()
    {
        // Arrange
        var inner = new Exception("Erro interno");
        var sut = new SboDocumentDoesntFoundException("Mensagem customizada", inner);

        // Assert
        Assert.That(sut.Message, Is.EqualTo("Mensagem customizada"));
        Assert.That(sut.InnerException, Is.EqualTo(inner));
    }
}
