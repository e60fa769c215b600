/*
 * Exception with a fixed message, localized through LanguageExtension.i18n, stating that a
 * contract modification has no contract type.
 */
using ContractOne.Common.Localizations;

namespace ContractOne.DI.Contracts.ContractModifications.Exceptions
{
    public class ContractModificationContractTypeIdNotProvidedException : System.Exception
    {
        public ContractModificationContractTypeIdNotProvidedException() : base(LanguageExtension.i18n("Tipo de contrato não informado na alteração contratual."))
        {

        }
    }
}
