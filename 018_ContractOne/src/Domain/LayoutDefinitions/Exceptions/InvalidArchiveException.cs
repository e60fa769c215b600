/*
 * Raised when the associated layout is invalid. It carries a fixed localized message that takes no
 * arguments.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Exceptions;

namespace ContractOne.Domain.LayoutDefinitions.Exceptions;

public class InvalidArchiveException : DomainException
{
    private static readonly string DefaultMessage = "O Layout associado é inválido.";

    public InvalidArchiveException() : base(LanguageExtension.i18n(DefaultMessage))
    {

    }
}
