/*
 * Serializable exception that blocks approving a measurement while documents are still missing.
 */
using ContractOne.Common.Localizations;
using System;
using System.Runtime.Serialization;

namespace ContractOne.DI.Exceptions
{
    [Serializable]
    public class NotApprovalWithoutDocumentsException : Exception
    {
        /// <summary>
        /// Default text is localized here; the string forms keep the caller's message as given,
        /// with an optional inner exception, and the protected form supports deserialization.
        /// </summary>
        public NotApprovalWithoutDocumentsException() : base(LanguageExtension.i18n("Não é possível aprovar medição faltando documentos."))
        {

        }

        public NotApprovalWithoutDocumentsException(string message) : base(message)
        {

        }

        public NotApprovalWithoutDocumentsException(string message, Exception inner) : base(message, inner)
        {

        }

        protected NotApprovalWithoutDocumentsException(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }
    }
}
