/*
 * Exception with a fixed, localized message saying the Currency field does not hold a valid value.
 * The text is resolved once per type.
 */
using System;
using ContractOne.Common.Localizations;

namespace ContractOne.DI.Sbo.Currencies.Exceptions
{
    public class ExistCurrencieException : Exception
    {
        private static readonly string DefaultMessage = "O campo Currency (Moeda) não está com um valor válido.".i18n();

        public ExistCurrencieException() : base(DefaultMessage)
        {
        }
    }
}
