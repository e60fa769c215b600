/*
 * Covers the three constructors of SboDocumentAddCancellationDocumentException. Without arguments
 * the message must equal DefaultMessage passed through the i18n extension, so the test follows
 * whatever localization i18n applies; the other two constructors must keep the given text as
 * Message and, in the last, the given inner exception.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Sbo.SboDiApi.Exceptions;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Sbo.SboDiApi.Exceptions;

[TestFixture]
public class SboDocumentAddCancellationDocumentExceptionTests
{
    [Test]
    public void ConstrutorSemParametros_DeveConfigurarMensagemPadrao()
    {
        // Arrange
        var sut = new SboDocumentAddCancellationDocumentException();

        // Assert
        Assert.That(sut.Message, Is.EqualTo(SboDocumentAddCancellationDocumentException.DefaultMessage.i18n()));
    }

    [Test]
    public void ConstrutorComMensagem_DeveConfigurarMensagemInformada()
    {
        // Arrange
        var sut = new SboDocumentAddCancellationDocumentException("Mensagem customizada");

        // Assert
        Assert.That(sut.Message, Is.EqualTo("Mensagem customizada"));
    }

    [Test]
    public void ConstrutorComMensagemEInnerException_DeveConfigurarPropriedadesCorretamente()
    {
        // Arrange
        var inner = new Exception("Erro interno");
        var sut = new SboDocumentAddCancellationDocumentException("Mensagem customizada", inner);

        // Assert
        Assert.That(sut.Message, Is.EqualTo("Mensagem customizada"));
        // Is.EqualTo uses Exception's reference equality here, so the very instance passed in must
        // be stored.
        Assert.That(sut.InnerException, Is.EqualTo(inner));
    }
}
