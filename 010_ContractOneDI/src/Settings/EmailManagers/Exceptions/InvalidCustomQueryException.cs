/*
 * Exception with a fixed translated message saying that only SELECT is allowed in a custom query.
 */
using ContractOne.Common.Localizations;

namespace ContractOne.DI.Settings.EmailManagers.Exceptions;

public class InvalidCustomQueryException : Exception
{
    static readonly string DefaultMessage = "Somente é permitido o comando SELECT no script personalizado.".i18n();

    public InvalidCustomQueryException() : base(DefaultMessage)
    {
    }
}
