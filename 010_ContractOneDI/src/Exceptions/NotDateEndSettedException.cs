/*
 * Serializable exception raised when no end date is defined.
 */
using ContractOne.Common.Localizations;
using System;
using System.Runtime.Serialization;

namespace ContractOne.DI.Exceptions
{
    [Serializable]
    public class NotDateEndSettedException : Exception
    {
        /// <summary>
        /// Default text goes through LanguageExtension.i18n; the other constructors take the
        /// caller's text and an optional inner exception, or serialized state.
        /// </summary>
        public NotDateEndSettedException() : base(LanguageExtension.i18n("Não definido data de término."))
        {

        }

        public NotDateEndSettedException(string message) : base(message)
        {

        }

        public NotDateEndSettedException(string message, Exception inner) : base(message, inner)
        {

        }

        protected NotDateEndSettedException(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }
    }
}
