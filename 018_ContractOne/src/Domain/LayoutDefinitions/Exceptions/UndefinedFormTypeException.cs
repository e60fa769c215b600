/*
 * Raised when the form type is left as not defined. The localized message takes no arguments.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Exceptions;

namespace ContractOne.Domain.LayoutDefinitions.Exceptions;

public class UndefinedFormTypeException : DomainException
{
    private static readonly string DefaultMessage = "O Tipo de Formulário não pode ser 'Não Definido'.";

    public UndefinedFormTypeException() : base(LanguageExtension.i18n(DefaultMessage))
    {

    }
}
