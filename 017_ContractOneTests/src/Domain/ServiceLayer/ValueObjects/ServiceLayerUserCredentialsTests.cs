/*
 * Tests ServiceLayerUserCredentials.Validate. A non-blank user name and password pass, and a
 * missing value raises the matching domain exception with its default localized message. Null,
 * empty and whitespace-only strings all count as missing. When both values are missing, the
 * user-name exception is expected, so Validate must check the user name before the password.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.ServiceLayer.Exceptions;
using ContractOne.Domain.ServiceLayer.ValueObjects;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.ServiceLayer.ValueObjects;

[TestFixture]
public class ServiceLayerUserCredentialsTests
{
    #region Outros campos, propriedades e indexadores

    /// <summary>
    /// These texts match the default messages checked in the two exception test files.
    /// </summary>
    private const string MENSAGEM_USUARIO_NAO_INFORMADO = "Usuário para login na service layer não informado.";
    private const string MENSAGEM_SENHA_NAO_INFORMADA = "Senha para login na service layer não informada.";

    #endregion

    /// <summary>
    /// Any non-blank pair passes; no format or length rule is tested.
    /// </summary>
    [Test]
    public void Validate_NaoDeveLancarExcecao_QuandoUsuarioESenhaForemInformados()
    {
        // Arrange.
        var sut = new ServiceLayerUserCredentials(
            UserName: "manager",
            Password: "senha");

        // Act & Assert.
        Assert.DoesNotThrow(() => sut.Validate());
    }

    /// <summary>
    /// The whitespace case means a check for only null or empty would let "   " through and fail
    /// this test.
    /// </summary>
    [TestCase(null)]
    [TestCase("")]
    [TestCase("   ")]
    public void Validate_DeveLancarServiceLayerUserNameNotProvidedException_QuandoUsuarioNaoForInformado(
        string? userName)
    {
        // Arrange.
        var sut = new ServiceLayerUserCredentials(
            UserName: userName,
            Password: "senha");

        // Assert.Throws requires this exact type; a base DomainException or a subclass fails the
        // test. It returns the caught exception so its message can be checked.
        var result = Assert.Throws<ServiceLayerUserNameNotProvidedException>(
            () => sut.Validate());

        // Validate must raise the default-message form, not a custom message.
        Assert.That(result.Message, Is.EqualTo(MENSAGEM_USUARIO_NAO_INFORMADO.i18n()));
    }

    /// <summary>
    /// The user name stays valid, so only the password check can fail.
    /// </summary>
    [TestCase(null)]
    [TestCase("")]
    [TestCase("   ")]
    public void Validate_DeveLancarServiceLayerPasswordNotProvidedException_QuandoSenhaNaoForInformada(
        string? password)
    {
        // Arrange.
        var sut = new ServiceLayerUserCredentials(
            UserName: "manager",
            Password: password);

        // Act.
        var result = Assert.Throws<ServiceLayerPasswordNotProvidedException>(
            () => sut.Validate());

        // Assert.
        Assert.That(result.Message, Is.EqualTo(MENSAGEM_SENHA_NAO_INFORMADA.i18n()));
    }

    [Test]
    public void Validate_DeveLancarExcecaoDeUsuarioPrimeiro_QuandoUsuarioESenhaNaoForemInformados()
    {
        // Arrange.
        var sut = new ServiceLayerUserCredentials(
            UserName: string.Empty,
            Password: string.Empty);

        // Only the user-name exception is accepted, which fixes the order of checks inside
        // Validate; the discard shows that the message is not checked here.
        _ = Assert.Throws<ServiceLayerUserNameNotProvidedException>(
            () => sut.Validate());
    }
}
