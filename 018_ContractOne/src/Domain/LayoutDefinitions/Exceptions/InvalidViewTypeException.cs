/*
 * Raised for an invalid view type, with a fixed localized message that takes no arguments.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Exceptions;

namespace ContractOne.Domain.LayoutDefinitions.Exceptions;

public class InvalidViewTypeException : DomainException
{
    private static readonly string DefaultMessage = "Tipo de Visualização inválido.";

    public InvalidViewTypeException() : base(LanguageExtension.i18n(DefaultMessage))
    {

    }

}
