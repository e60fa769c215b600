/*
 * Exception with a fixed message, localized through LanguageExtension.i18n, stating that a line
 * has no contract modification.
 */
using ContractOne.Common.Localizations;

namespace ContractOne.DI.Contracts.ContractModifications.Exceptions
{
    public class ContractModificationNotInformedOnLineException : System.Exception
    {
        public ContractModificationNotInformedOnLineException() : base(LanguageExtension.i18n("Modificação de contrato não foi informada na linha."))
        {

        }
    }
}
