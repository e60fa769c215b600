/*
 * Serializable exception signalling that a contract line lacks enough balance.
 */
using ContractOne.Common.Localizations;
using System;
using System.Runtime.Serialization;

namespace ContractOne.DI.Exceptions
{
    [Serializable]
    public class NotEnoughBalanceLineException : Exception
    {
        /// <summary>
        /// The default text is localized here; the other forms use the caller's message as given,
        /// with an optional inner exception, or rebuild from serialized data.
        /// </summary>
        public NotEnoughBalanceLineException() : base(LanguageExtension.i18n("Não há saldo suficiente na linha."))
        {

        }

        public NotEnoughBalanceLineException(string message) : base(message)
        {

        }

        public NotEnoughBalanceLineException(string message, Exception inner) : base(message, inner)
        {

        }

        protected NotEnoughBalanceLineException(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }
    }
}
