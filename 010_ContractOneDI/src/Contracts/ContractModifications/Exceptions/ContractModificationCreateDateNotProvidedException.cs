/*
 * Exception with a fixed message, localized through LanguageExtension.i18n, stating that a
 * contract modification has no creation date.
 */
using ContractOne.Common.Localizations;

namespace ContractOne.DI.Contracts.ContractModifications.Exceptions
{
    public class ContractModificationCreateDateNotProvidedException : System.Exception
    {
        public ContractModificationCreateDateNotProvidedException() : base(LanguageExtension.i18n("Data de criação não informada na alteração contratual."))
        {

        }
    }
}
