/*
 * Exception with a fixed message, translated once at static initialization, saying the payment
 * method value is invalid.
 */
using ContractOne.Common.Localizations;
using System;

namespace ContractOne.DI.Sbo.PaymentMethod.Exceptions
{
    public class ExistPayMethodException : Exception
    {
        static readonly string DefaultMessage = LanguageExtension.i18n("O campo PaymentMethod(Método de pagamento) não está com um valor válido.");

        public ExistPayMethodException() : base(DefaultMessage)
        {
        }
    }
}
