/*
 * Checks that a UserDoesNotHavePermissionToAccessResourceException built without arguments has a
 * default message containing "permissão". Only that substring is pinned, so the rest of the
 * wording can change.
 */
using ContractOne.Domain.Security.Exceptions;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Security.Exceptions;

[TestFixture]
public class UserDoesNotHavePermissionToAccessResourceExceptionTests
{
    #region Construtor

    [Test]
    public void
        UserDoesNotHavePermissionToAccessResourceException_DeveCriarMensagemPadrao_QuandoConstruidaSemParametros()
    {
        var resultado = new UserDoesNotHavePermissionToAccessResourceException();

        Assert.That(resultado.Message, Does.Contain("permissão"), "resultado.Message");
    }

    #endregion
}
