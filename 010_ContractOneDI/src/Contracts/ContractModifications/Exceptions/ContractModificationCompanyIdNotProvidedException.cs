/*
 * Exception with a fixed message, localized through LanguageExtension.i18n, stating that a
 * contract modification has no company.
 */
using ContractOne.Common.Localizations;

namespace ContractOne.DI.Contracts.ContractModifications.Exceptions
{
    public class ContractModificationCompanyIdNotProvidedException : System.Exception
    {
        public ContractModificationCompanyIdNotProvidedException() : base(LanguageExtension.i18n("Empresa não informada na alteração contratual."))
        {

        }
    }
}
