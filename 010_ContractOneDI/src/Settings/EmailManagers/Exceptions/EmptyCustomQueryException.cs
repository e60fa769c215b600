/*
 * Exception with a fixed translated message for a custom query that was not supplied.
 */
using ContractOne.Common.Localizations;

namespace ContractOne.DI.Settings.EmailManagers.Exceptions;

public class EmptyCustomQueryException : Exception
{
    static readonly string DefaultMessage = "Script personalizado não informado.".i18n();

    public EmptyCustomQueryException() : base(DefaultMessage)
    { }
}
