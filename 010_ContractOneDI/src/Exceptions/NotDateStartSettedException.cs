/*
 * Serializable exception raised when no start date is defined.
 */
using ContractOne.Common.Localizations;
using System;
using System.Runtime.Serialization;

namespace ContractOne.DI.Exceptions
{
    [Serializable]
    public class NotDateStartSettedException : Exception
    {
        /// <summary>
        /// Only this form localizes its message; the string-taking forms keep the caller's text,
        /// optionally wrapping an inner exception, and the protected form restores serialized
        /// state.
        /// </summary>
        public NotDateStartSettedException() : base(LanguageExtension.i18n("Não definido data de inicio."))
        {

        }

        public NotDateStartSettedException(string message) : base(message)
        {

        }

        public NotDateStartSettedException(string message, Exception inner) : base(message, inner)
        {

        }

        protected NotDateStartSettedException(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }
    }
}
