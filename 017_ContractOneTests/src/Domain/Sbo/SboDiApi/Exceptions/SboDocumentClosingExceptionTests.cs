/*
 * Tests the constructors of SboDocumentClosingException. With no arguments Message must match
 * DefaultMessage localized by i18n; given a message, that text must come back as is, and given an
 * inner exception too, InnerException must be that same object.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Sbo.SboDiApi.Exceptions;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Sbo.SboDiApi.Exceptions;

[TestFixture]
public class SboDocumentClosingExceptionTests
{
    [Test]
    public void ConstrutorSemParametros_DeveConfigurarMensagemPadrao()
    {
        // Arrange
        var sut = new SboDocumentClosingException();

        // Assert
        Assert.That(sut.Message, Is.EqualTo(SboDocumentClosingException.DefaultMessage.i18n()));
    }

    [Test]
    public void ConstrutorComMensagem_DeveConfigurarMensagemInformada()
    {
        // Arrange
        var sut = new SboDocumentClosingException("Mensagem customizada");

        // Assert
        Assert.That(sut.Message, Is.EqualTo("Mensagem customizada"));
    }

    [Test]
    public void ConstrutorComMensagemEInnerException_DeveConfigurarPropriedadesCorretamente()
    {
        // Arrange
        var inner = new Exception("Erro interno");
        var sut = new SboDocumentClosingException("Mensagem customizada", inner);

        // Assert
        Assert.That(sut.Message, Is.EqualTo("Mensagem customizada"));
        // Reference equality applies here, since Exception does not override Equals; a wrapped or
        // copied inner exception fails.
        Assert.That(sut.InnerException, Is.EqualTo(inner));
    }
}
