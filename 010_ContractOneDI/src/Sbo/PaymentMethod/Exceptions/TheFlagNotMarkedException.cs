/*
 * Exception whose localized message puts the given payment method code into text saying its
 * include flag is unset.
 */
using System;
using ContractOne.Common.Localizations;

namespace ContractOne.DI.Sbo.PaymentMethod.Exceptions
{
    public class TheFlagNotMarkedException : Exception
    {
        public TheFlagNotMarkedException(string PayMethod)
            : base(LanguageExtension.i18n("A flag incluir não esta marcada para o metodo de pagamento {0}", PayMethod))
        { }
    }
}
