/*
 * Exception with a fixed message, localized through LanguageExtension.i18n, stating that the
 * service additive total of a contract modification is missing.
 */
using ContractOne.Common.Localizations;

namespace ContractOne.DI.Contracts.ContractModifications.Exceptions
{
    public class ContractModificationServiceLineDocTotalNotInformedException : System.Exception
    {
        public ContractModificationServiceLineDocTotalNotInformedException() : base(LanguageExtension.i18n("Total do aditivo de serviço não informado na alteração contratual."))
        {

        }
    }
}
