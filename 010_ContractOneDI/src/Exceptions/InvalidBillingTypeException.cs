/*
 * Serializable exception raised when installments are exported from a contract line whose billing
 * type is not installment-based.
 */
using ContractOne.Common.Localizations;
using System;
using System.Runtime.Serialization;

namespace ContractOne.DI.Exceptions
{
    [Serializable]
    public class InvalidBillingTypeException : Exception
    {
        /// <summary>
        /// Only this form localizes its text; the string forms use the caller's message as given,
        /// and the protected one restores state during deserialization.
        /// </summary>
        public InvalidBillingTypeException() : base(LanguageExtension.i18n("A exportação de parcelas só é permitida para linhas de contrato com faturamento 'Parcelado'."))
        {

        }

        public InvalidBillingTypeException(string message) : base(message)
        {

        }

        public InvalidBillingTypeException(string message, Exception inner) : base(message, inner)
        {

        }

        protected InvalidBillingTypeException(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }
    }
}
