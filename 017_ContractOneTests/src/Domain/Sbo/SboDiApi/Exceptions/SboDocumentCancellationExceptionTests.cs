/*
 * Checks the constructors of SboDocumentCancellationException. The parameterless form is compared
 * against DefaultMessage after i18n, so it tracks the localized text; the message and
 * message-plus-inner forms must return their arguments unchanged through Message and
 * InnerException.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Sbo.SboDiApi.Exceptions;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Sbo.SboDiApi.Exceptions;

[TestFixture]
public class SboDocumentCancellationExceptionTests
{
    [Test]
    public void ConstrutorSemParametros_DeveConfigurarMensagemPadrao()
    {
        // Arrange
        var sut = new SboDocumentCancellationException();

        // Assert
        Assert.That(sut.Message, Is.EqualTo(SboDocumentCancellationException.DefaultMessage.i18n()));
    }

    [Test]
    public void ConstrutorComMensagem_DeveConfigurarMensagemInformada()
    {
        // Arrange
        var sut = new SboDocumentCancellationException("Mensagem customizada");

        // Assert
        Assert.That(sut.Message, Is.EqualTo("Mensagem customizada"));
    }

    [Test]
    public void ConstrutorComMensagemEInnerException_DeveConfigurarPropriedadesCorretamente()
    {
        // Arrange
        var inner = new Exception("Erro interno");
        var sut = new SboDocumentCancellationException("Mensagem customizada", inner);

        // Assert
        Assert.That(sut.Message, Is.EqualTo("Mensagem customizada"));
        // The comparison is by reference, because Exception keeps default equality, so the
        // constructor must store the given instance itself.
        Assert.That(sut.InnerException, Is.EqualTo(inner));
    }
}
