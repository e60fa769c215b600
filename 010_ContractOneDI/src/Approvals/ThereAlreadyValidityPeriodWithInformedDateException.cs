/*
 * Raised when a validity period already exists on a date; the localized message receives the date
 * text in its {0} placeholder.
 */
using ContractOne.Common.Localizations;
using System;

namespace ContractOne.DI.Approvals
{
    public class ThereAlreadyValidityPeriodWithInformedDateException : Exception
    {
        public ThereAlreadyValidityPeriodWithInformedDateException(string effectiveDate) : 
            base(string.Format(LanguageExtension.i18n("Já existe vigência com a data informada: {0}"), effectiveDate))
        {

        }
    }
}
