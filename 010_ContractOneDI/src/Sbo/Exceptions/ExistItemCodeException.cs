/*
 * Exception with a fixed, localized message saying the ItemCode field does not hold a valid value.
 * Its constructor takes no arguments.
 */
using System;
using ContractOne.Common.Localizations;

namespace ContractOne.DI.Sbo.Exceptions
{
    public class ExistItemCodeException : Exception
    {
        private static readonly string DefaultMessage = "O campo ItemCode(Código do ítem) não está com um valor válido.".i18n();

        public ExistItemCodeException() : base(DefaultMessage)
        {
        }
    }
}
