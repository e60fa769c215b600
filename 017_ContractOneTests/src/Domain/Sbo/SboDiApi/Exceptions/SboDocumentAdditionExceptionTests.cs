/*
 * Tests the constructors of SboDocumentAdditionException. The parameterless one must produce
 * DefaultMessage localized through i18n; the others must keep a supplied message word for word,
 * and the two-argument form must also expose the supplied inner exception.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Sbo.SboDiApi.Exceptions;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Sbo.SboDiApi.Exceptions;

[TestFixture]
public class SboDocumentAdditionExceptionTests
{
    [Test]
    public void ConstrutorSemParametros_DeveConfigurarMensagemPadrao()
    {
        // Arrange
        var sut = new SboDocumentAdditionException();

        // Assert
        Assert.That(sut.Message, Is.EqualTo(SboDocumentAdditionException.DefaultMessage.i18n()));
    }

    [Test]
    public void ConstrutorComMensagem_DeveConfigurarMensagemInformada()
    {
        // Arrange
        var sut = new SboDocumentAdditionException("Mensagem customizada");

        // Assert
        Assert.That(sut.Message, Is.EqualTo("Mensagem customizada"));
    }

    [Test]
    public void ConstrutorComMensagemEInnerException_DeveConfigurarPropriedadesCorretamente()
    {
        // Arrange
        var inner = new Exception("Erro interno");
        var sut = new SboDocumentAdditionException("Mensagem customizada", inner);

        // Assert
        Assert.That(sut.Message, Is.EqualTo("Mensagem customizada"));
        // Exception does not override Equals, so this passes only when the same object, not a
        // copy, is returned.
        Assert.That(sut.InnerException, Is.EqualTo(inner));
    }
}
