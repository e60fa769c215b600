/*
 * Raised when the user code is empty. It carries a fixed localized message that takes no
 * arguments.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Exceptions;


namespace ContractOne.Domain.LayoutDefinitions.Exceptions;

public class InvalidUserException : DomainException
{
    private static readonly string DefaultMessage = "O código do usuário não pode ser vazio.";

    public InvalidUserException() : base(LanguageExtension.i18n(DefaultMessage))
    {

    }
}
