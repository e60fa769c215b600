/*
 * Serializable exception raised when no classification type is defined.
 */
using ContractOne.Common.Localizations;
using System;
using System.Runtime.Serialization;

namespace ContractOne.DI.Exceptions
{
    [Serializable]
    public class NotClassificationSettedException : Exception
    {
        /// <summary>
        /// The parameterless form localizes its fixed text; the other forms take the caller's
        /// message and an optional inner exception, or restore the exception during
        /// deserialization.
        /// </summary>
        public NotClassificationSettedException() : base(LanguageExtension.i18n("Não definido tipo de classificação."))
        {

        }

        public NotClassificationSettedException(string message) : base(message)
        {

        }

        public NotClassificationSettedException(string message, Exception inner) : base(message, inner)
        {

        }

        protected NotClassificationSettedException(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }
    }
}
