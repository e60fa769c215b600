/*
 * Exception with a fixed message, localized through LanguageExtension.i18n, stating that a line
 * has no modification place.
 */
using ContractOne.Common.Localizations;

namespace ContractOne.DI.Contracts.ContractModifications.Exceptions
{
    public class ContractModificationPlaceNotInformedOnLineException : System.Exception
    {
        public ContractModificationPlaceNotInformedOnLineException() : base(LanguageExtension.i18n("Local de modificação não foi informado na linha."))
        {

        }
    }
}
