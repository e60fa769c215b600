/*
 * Exception with a fixed Portuguese message saying the token data was not found and asking the
 * user to log out and in again.
 */
using System;

namespace ContractOne.Domain.Exeptions;

public class UserClaimsNotFoundException : Exception
{
    private static readonly string _message =
        $"Os dados do token não foi encontrado, por favor deslogar e logar novamente!";

    public UserClaimsNotFoundException() : base(_message) { }

}
