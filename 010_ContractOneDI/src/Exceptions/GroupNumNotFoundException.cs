/*
 * Exception signalling that no payment condition is defined, with a localized fixed message.
 */
using System;
using ContractOne.Common.Localizations;

namespace ContractOne.DI.Exceptions
{
    public class GroupNumNotFoundException : Exception
    {
        public GroupNumNotFoundException() : base(LanguageExtension.i18n("Condição de pagamento não definida"))
        {
        }
    }
}
