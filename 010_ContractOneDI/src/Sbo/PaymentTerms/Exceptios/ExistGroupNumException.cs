/*
 * Exception with a fixed message, localized once at static initialization, saying the GroupNum
 * payment term value is invalid.
 */
using ContractOne.Common.Localizations;
using System;

namespace ContractOne.DI.Sbo.PaymentTerms.Exceptios
{
    public class ExistGroupNumException : Exception
    {
        static readonly string DefaultMessage = LanguageExtension.i18n("O campo GroupNum(Condição de pagamento) não está com um valor válido.");

        public ExistGroupNumException() : base(DefaultMessage)
        {
        }
    }
}
