/*
 * Signals that no approval request was found for a given draft, building a localized message from
 * the draft entry.
 */
using System;
using ContractOne.Common.Localizations;

namespace ContractOne.Domain.Sbo.ApprovalRequests.Exceptions
{
    public class ApprovalRequestNotFoundException : Exception
    {
        /// <summary>
        /// The {0} placeholder receives the draft entry through LanguageExtension.i18n; the second
        /// constructor bypasses this text entirely.
        /// </summary>
        private static readonly string DefaultMessage = "Documento para confirmação vinculado ao rascunho [{0}] não encontrado";

        public ApprovalRequestNotFoundException(int draftDocEntry) :
            base(LanguageExtension.i18n(DefaultMessage,draftDocEntry)) { }

        public ApprovalRequestNotFoundException(string message, Exception innerException) :
            base(message, innerException) { }
    }
}
