/*
 * Checks with NUnit that ServiceLayerUserNameNotProvidedException sets its message and inner
 * exception correctly from each constructor overload, and that it derives from DomainException.
 * Each test creates a fresh instance, so the tests share no state and can run in any order. The
 * default-message test compares against the constant after i18n(), so this literal and the
 * localization lookup together decide what must match.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Exceptions;
using ContractOne.Domain.ServiceLayer.Exceptions;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.ServiceLayer.Exceptions;

[TestFixture]
public class ServiceLayerUserNameNotProvidedExceptionTests
{
    #region Outros campos, propriedades e indexadores

    /// <summary>
    /// Holds the same text used for the user-name case in the credentials tests, so changing it
    /// means updating both files.
    /// </summary>
    private const string MENSAGEM_PADRAO = "Usuário para login na service layer não informado.";

    #endregion

    [Test]
    public void Construtor_DeveConfigurarMensagemPadrao_QuandoNenhumParametroForInformado()
    {
        // Arrange.
        var sut = new ServiceLayerUserNameNotProvidedException();

        // Assert.
        Assert.That(sut.Message, Is.EqualTo(MENSAGEM_PADRAO.i18n()));
    }

    /// <summary>
    /// A message given explicitly must appear unchanged, with no i18n() applied.
    /// </summary>
    [Test]
    public void Construtor_DeveConfigurarMensagemCustomizada_QuandoMensagemForInformada()
    {
        // Arrange.
        const string mensagem = "Mensagem customizada";

        var sut = new ServiceLayerUserNameNotProvidedException(
            message: mensagem);

        // Assert.
        Assert.That(sut.Message, Is.EqualTo(mensagem));
        // Shows that the message-only overload sets no cause.
        Assert.That(sut.InnerException, Is.Null);
    }

    [Test]
    public void Construtor_DeveConfigurarMensagemEInnerException_QuandoAmbosForemInformados()
    {
        // Arrange.
        const string mensagem = "Mensagem customizada";

        var innerException = new InvalidOperationException("Erro interno");

        var sut = new ServiceLayerUserNameNotProvidedException(
            message: mensagem,
            innerException: innerException);

        // Assert.
        Assert.That(sut.Message, Is.EqualTo(mensagem));
        // Reference identity is required: a copy or a wrapper of the inner exception fails this
        // check.
        Assert.That(sut.InnerException, Is.SameAs(innerException));
    }

    /// <summary>
    /// Catch blocks for DomainException also catch this exception because of this inheritance.
    /// </summary>
    [Test]
    public void ServiceLayerUserNameNotProvidedException_DeveSerUmaDomainException_QuandoInstanciada()
    {
        // Arrange.
        var sut = new ServiceLayerUserNameNotProvidedException();

        // Assert.
        Assert.That(sut, Is.InstanceOf<DomainException>());
    }
}
