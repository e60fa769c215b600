using ContractOne.Common.Localizations;
using ContractOne.Domain.Sbo.SboDiApi.Exceptions;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Sbo.SboDiApi.Exceptions;

/// <summary>
/// Checks that the update error keeps its localized default, a custom message and the wrapped
/// cause.
/// </summary>
[TestFixture]
public class SboDocumentUpdateExceptionTests
{
    [Test]
    public void ConstrutorSemParametros_DeveConfigurarMensagemPadrao()
    {
        // Arrange
        var sut = new SboDocumentUpdateException();

        // Assert
        Assert.That(sut.Message, Is.EqualTo(SboDocumentUpdateException.DefaultMessage.i18n()));
    }

    [Test]
    public void ConstrutorComMensagem_DeveConfigurarMensagemInformada()
    {
        // Arrange
        var sut = new SboDocumentUpdateException("Mensagem customizada");

        // Assert
        Assert.That(sut.Message, Is.EqualTo("Mensagem customizada"));
    }

    [Test]
    public void ConstrutorComMensagemEInnerException_DeveConfigurarPropriedadesCorretamente()
    {
        // Arrange
        var inner = new Exception("Erro interno");
        var sut = new SboDocumentUpdateException("Mensagem customizada", inner);

        // Assert
        Assert.That(sut.Message, Is.EqualTo("Mensagem customizada"));
        // The inner error must be the same object that was passed in.
        Assert.That(sut.InnerException, Is.EqualTo(inner));
    }
}
