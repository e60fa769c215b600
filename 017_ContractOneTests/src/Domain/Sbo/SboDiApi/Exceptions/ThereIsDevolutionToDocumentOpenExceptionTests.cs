/*
 * Tests the two constructors of ThereIsDevolutionToDocumentOpenException that take a message: the
 * given text must come back as Message, and with an inner exception that same instance must come
 * back as InnerException.
 */
using ContractOne.Domain.Sbo.SboDiApi.Exceptions;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Sbo.SboDiApi.Exceptions;

[TestFixture]
public class ThereIsDevolutionToDocumentOpenExceptionTests
{
    [Test]
    public void ConstrutorComMensagem_DeveConfigurarMensagemInformada()
    {
        // Arrange
        var sut = new ThereIsDevolutionToDocumentOpenException("Mensagem customizada");

        // Assert
        Assert.That(sut.Message, Is.EqualTo("Mensagem customizada"));
    }

    [Test]
    public void ConstrutorComMensagemEInnerException_DeveConfigurarPropriedadesCorretamente()
    {
        // Arrange
        var inner = new Exception("Erro interno");
        var sut = new ThereIsDevolutionToDocumentOpenException("Mensagem customizada", inner);

        // Assert
        Assert.That(sut.Message, Is.EqualTo("Mensagem customizada"));
        // Reference equality is used here, so the exact object passed in must be kept.
        Assert.That(sut.InnerException, Is.EqualTo(inner));
    }
}
