using System;

using ContractOne.Common.Localizations;
using ContractOne.Domain.Contracts.Classifications.Exceptions;

using NUnit.Framework;

namespace ContractOne.Tests.Domain.Contracts.Classifications.Exceptions;

/// <summary>
/// Tests for the exception thrown when a contract has no classification: the formatted message, a
/// custom message, inner-exception pass-through, and the base type.
/// </summary>
[TestFixture]
public class ClassificationByContractNotFoundExceptionTests
{
    /// <summary>
    /// The expected text goes through the same i18n call as production code, so the check holds
    /// whatever localization returns for this key.
    /// </summary>
    private const string MENSAGEM_PADRAO = "Classificação referente ao contrato [{0}] não encontrada.";

    /// <summary>
    /// Zero is included so the id is formatted even when it is the default int value.
    /// </summary>
    [TestCase(1)]
    [TestCase(999)]
    [TestCase(0)]
    public void Construtor_DeveFormatarMensagemComOContrato_QuandoContractIdForInformado(int contractId)
    {
        /*
            Entrada: contractId = qualquer valor inteiro.
            Esperado: Message = MENSAGEM_PADRAO formatado com o contractId; InnerException é null.
        */
        // Arrange + Act
        var sut = new ClassificationByContractNotFoundException(contractId);

        // Assert
        Assert.That(sut.Message, Is.EqualTo(MENSAGEM_PADRAO.i18n(contractId)));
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
        var sut = new ClassificationByContractNotFoundException(mensagem);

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
        // The same instance, not an equal copy, has to come back as InnerException.
        var innerException = new InvalidOperationException("Erro de origem");

        // Act
        var sut = new ClassificationByContractNotFoundException(mensagem, innerException);

        // Assert
        Assert.That(sut.Message, Is.EqualTo(mensagem));
        Assert.That(sut.InnerException, Is.SameAs(innerException));
    }

    /// <summary>
    /// It has to derive from System.Exception so ordinary catch blocks can handle it.
    /// </summary>
    [Test]
    public void ClassificationByContractNotFoundException_DeveSerUmaException_QuandoInstanciada()
    {
        /*
            Entrada: ClassificationByContractNotFoundException(10).
            Esperado: a instância é System.Exception.
        */
        // Arrange
        var sut = new ClassificationByContractNotFoundException(10);

        // Assert
        Assert.That(sut, Is.InstanceOf<Exception>());
    }
}
