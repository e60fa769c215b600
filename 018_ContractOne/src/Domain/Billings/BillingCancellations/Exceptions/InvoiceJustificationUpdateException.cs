/*
 * Wraps a failure to write the cancellation justification to the invoice: the localized text is
 * followed on a new line by the inner exception's message.
 */
using ContractOne.Common.Localizations;
using System;

namespace ContractOne.Domain.Billings.BillingCancellations.Exceptions
{
    public class InvoiceJustificationUpdateException : Exception
    {
        public InvoiceJustificationUpdateException(Exception innerException)
            : base(DefaultMessage.i18n() + Environment.NewLine + innerException.Message, innerException) { }

        private static readonly string DefaultMessage = "Erro ao atualizar campo de usuário TX_Just (Justificativa de cancelamento).";
    }
}
