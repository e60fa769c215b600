/*
 * Raised when the grid view type is left as not defined. The localized message takes no arguments.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Exceptions;

namespace ContractOne.Domain.LayoutDefinitions.Exceptions;

public class UndefinedViewTypeException : DomainException
{
    private static readonly string DefaultMessage = "O tipo de GridView não pode ser 'Não Definido'.";

    public UndefinedViewTypeException() : base(LanguageExtension.i18n(DefaultMessage))
    {

    }
}
