/*
 * Exception for a missing usage value, with a localized fixed message.
 */
using System;
using ContractOne.Common.Localizations;

namespace ContractOne.DI.Exceptions
{
    public class UsageNotFoundException : Exception
    {
        public UsageNotFoundException() : base(LanguageExtension.i18n("Utilização não informada"))
        {
            
        }
    }
}
