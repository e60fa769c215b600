/*
 * Raised when no layout definition exists for the given code, which is inserted into the localized
 * message.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Exceptions;

namespace ContractOne.Domain.LayoutDefinitions.Exceptions;

public class LayoutDefinitionNotFoundException : DomainException
{
    private static readonly string DefaultMessage = "A definição de layout com o código [{0}] não foi encontrada.";

    public LayoutDefinitionNotFoundException(int id) : base(LanguageExtension.i18n(DefaultMessage, id))
    {
    }
}
