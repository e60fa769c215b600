using System;

using ContractOne.Common.Localizations;
using ContractOne.Domain.Contracts.Classifications.Exceptions;

using NUnit.Framework;

namespace ContractOne.Tests.Domain.Contracts.Classifications.Exceptions;

/// <summary>
/// Tests for the exception thrown when a classification id has no match: the formatted message, a
/// custom message, inner-exception pass-through, and the base type.
/// </summary>
[TestFixture]
public class ClassificationNotFoundExceptionTests
{
    /// <summary>
    /// The key text has to match the production message exactly, because i18n looks it up and then
    /// formats the id into {0}.
    /// </summary>
    private const string MENSAGEM_PADRAO = "Classificação com o código [{0}] não encontrada.";

    /// <summary>
    /// Zero is included so the default id still appears in the message.
    /// </summary>
    [TestCase(1)]
    [TestCase(999)]
    [TestCase(0)]
    public void Construtor_DeveFormatarMensagemComOCodigo_QuandoIdForInformado(int classificationId)
    {
        /*
            Entrada: classificationId = qualquer valor inteiro.
            Esperado: Message = MENSAGEM_PADRAO formatado com o classificationId; InnerException é null.
        */
        // Arrange + Act
        var sut = new ClassificationNotFoundException(classificationId);

        // Assert
        Assert.That(sut.Message, Is.EqualTo(MENSAGEM_PADRAO.i18n(classificationId)));
        Assert.That(sut.InnerException, Is.Null);
    }

    [Test]
    public void Construtor_DeveUsarMensagemInformada_QuandoMensagemForInformada()
    {
        /*
            Entrada: mensagem = "Mensagem customizada".
            Esperado: Message = "Mensagem customizada"; InnerException é null.
        */
        // Arrange
        const string mensagem = "Mensagem customizada";

        // Act
        var sut = new ClassificationNotFoundException(mensagem);

        // Assert
        Assert.That(sut.Message, Is.EqualTo(mensagem));
        Assert.That(sut.InnerException, Is.Null);
    }

    [Test]
    public void Construtor_DeveDefinirMensagemEInnerException_QuandoAmbosForemInformados()
    {
        /*
            Entrada:
                - mensagem: "Mensagem customizada".
                - innerException: InvalidOperationException("Erro de origem").
            Esperado: Message = "Mensagem customizada"; InnerException é a mesma instância fornecida.
        */
        // Arrange
        const string mensagem = "Mensagem customizada";
        // A reference check on InnerException proves the original exception is kept, not wrapped
        // again or copied.
        var innerException = new InvalidOperationException("Erro de origem");

        // Act
        var sut = new ClassificationNotFoundException(mensagem, innerException);

        // Assert
        Assert.That(sut.Message, Is.EqualTo(mensagem));
        Assert.That(sut.InnerException, Is.SameAs(innerException));
    }

    /// <summary>
    /// It must stay a System.Exception subtype for general catch handlers.
    /// </summary>
    [Test]
    public void ClassificationNotFoundException_DeveSerUmaException_QuandoInstanciada()
    {
        /*
            Entrada: ClassificationNotFoundException(10).
            Esperado: a instância é System.Exception.
        */
        // Arrange
        var sut = new ClassificationNotFoundException(10);

        // Assert
        Assert.That(sut, Is.InstanceOf<Exception>());
    }
}
