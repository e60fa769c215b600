/*
 * Checks with NUnit that ServiceLayerPasswordNotProvidedException sets its message and inner
 * exception correctly from each of its three constructors, and that it is a DomainException. Each
 * test builds its own instance, so the tests share no state and can run in any order. The only
 * value they share is the expected default message.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Exceptions;
using ContractOne.Domain.ServiceLayer.Exceptions;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.ServiceLayer.Exceptions;

[TestFixture]
public class ServiceLayerPasswordNotProvidedExceptionTests
{
    /// <summary>
    /// Must equal, once passed through i18n(), the exception's default message exactly, accents and
    /// final period included.
    /// </summary>
    private const string MENSAGEM_PADRAO = "Senha para login na service layer não informada.";

    /// <summary>
    /// The expected value is the constant after i18n(), not the raw literal, so a change to either
    /// one changes the text that must match.
    /// </summary>
    [Test]
    public void Construtor_DeveConfigurarMensagemPadrao_QuandoNenhumParametroForInformado()
    {
        // Arrange.
        var sut = new ServiceLayerPasswordNotProvidedException();

        // Assert.
        Assert.That(sut.Message, Is.EqualTo(MENSAGEM_PADRAO.i18n()));
    }

    [Test]
    public void Construtor_DeveConfigurarMensagemCustomizada_QuandoMensagemForInformada()
    {
        // Arrange.
        const string mensagem = "Mensagem customizada";

        var sut = new ServiceLayerPasswordNotProvidedException(
            message: mensagem);

        // Assert.
        Assert.That(sut.Message, Is.EqualTo(mensagem));
        // Shows that the message-only overload attaches no cause of its own.
        Assert.That(sut.InnerException, Is.Null);
    }

    [Test]
    public void Construtor_DeveConfigurarMensagemEInnerException_QuandoAmbosForemInformados()
    {
        // Arrange.
        const string mensagem = "Mensagem customizada";

        var innerException = new InvalidOperationException("Erro interno");

        var sut = new ServiceLayerPasswordNotProvidedException(
            message: mensagem,
            innerException: innerException);

        // Assert.
        Assert.That(sut.Message, Is.EqualTo(mensagem));
        // SameAs checks reference identity, so wrapping or copying the given exception fails even
        // when the message still matches.
        Assert.That(sut.InnerException, Is.SameAs(innerException));
    }

    /// <summary>
    /// Because of this base type, callers that catch DomainException also catch this exception.
    /// </summary>
    [Test]
    public void ServiceLayerPasswordNotProvidedException_DeveSerUmaDomainException_QuandoInstanciada()
    {
        // Arrange.
        var sut = new ServiceLayerPasswordNotProvidedException();

        // Assert.
        Assert.That(sut, Is.InstanceOf<DomainException>());
    }
}
