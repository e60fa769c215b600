/*
 * Serializable exception raised when no business partner has been given.
 */
using ContractOne.Common.Localizations;
using System;
using System.Runtime.Serialization;

namespace ContractOne.DI.Exceptions
{
    [Serializable]
    public class NotPartnerSettedException : Exception
    {
        /// <summary>
        /// Default text is localized here; the string forms use the caller's message as given,
        /// optionally with an inner exception, and the protected form restores serialized state.
        /// </summary>
        public NotPartnerSettedException()
            : base(LanguageExtension.i18n("Parceiro de negócio não informado!."))
        {
        }

        public NotPartnerSettedException(string message): base(message)
        {
        }

        public NotPartnerSettedException(string message, Exception inner) : base(message, inner)
        {
        }

        protected NotPartnerSettedException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
