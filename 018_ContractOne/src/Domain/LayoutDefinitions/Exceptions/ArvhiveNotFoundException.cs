/*
 * Raised when the layout definition file with the given code is not found. The code is placed in
 * the localized message.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Exceptions;

namespace ContractOne.Domain.LayoutDefinitions.Exceptions;

public class ArvhiveNotFoundException : DomainException
{
    private static readonly string DefaultMessage = "O arquivo de definição de layout com o código [{0}] não foi encontrado.";

    public ArvhiveNotFoundException(int id) : base(LanguageExtension.i18n(DefaultMessage, id)) { }
}
