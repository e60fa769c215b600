/*
 * Serializable exception raised when no alternative number has been defined.
 */
using ContractOne.Common.Localizations;
using System;
using System.Runtime.Serialization;

namespace ContractOne.DI.Exceptions
{
    [Serializable]
    public class NotAlternateNumberSettedException : Exception
    {
        /// <summary>
        /// Default text goes through LanguageExtension.i18n; the string-taking forms use the
        /// caller's message unchanged, and the protected form restores serialized state.
        /// </summary>
        public NotAlternateNumberSettedException() : base(LanguageExtension.i18n("Não definido número alternativo."))
        {

        }

        public NotAlternateNumberSettedException(string message) : base(message)
        {

        }

        public NotAlternateNumberSettedException(string message, Exception inner) : base(message, inner)
        {

        }

        protected NotAlternateNumberSettedException(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }
    }
}
