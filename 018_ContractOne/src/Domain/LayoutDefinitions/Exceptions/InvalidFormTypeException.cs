/*
 * Raised for an invalid form type, with a fixed localized message and no inner exception.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Exceptions;

namespace ContractOne.Domain.LayoutDefinitions.Exceptions;

public class InvalidFormTypeException : DomainException
{
    private static readonly string DefaultMessage = "Tipo de Formulário inválido.";

    public InvalidFormTypeException() : base(LanguageExtension.i18n(DefaultMessage))
    {

    }

}
