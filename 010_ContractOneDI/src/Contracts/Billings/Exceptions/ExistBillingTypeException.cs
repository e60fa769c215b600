/*
 * Defines an exception whose fixed message, run once through i18n into a static field, says the
 * BillingType field holds an invalid value.
 */
using System;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.DI.Contracts.Billings.Exceptions
{
    public class ExistBillingTypeException : Exception
    {        
        private static readonly string DefaultMessage = i18n("O campo BillingType(Faturamento) não está com um valor válido.");
        public ExistBillingTypeException() : base(DefaultMessage) { }
    }
}
