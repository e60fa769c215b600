/*
 * Exception for an installment id that cannot be found. The id constructor fills the id into the
 * default message with string.Format rather than i18n.
 */
using System;

namespace ContractOne.Domain.Contracts.ContractLines.Installments.Exceptions
{
    public class InstallmentDoesNotFoundException : Exception
    {
        private static readonly string DefaultMessage = "Parcela Nº [{0}] não encontrada.";

        public InstallmentDoesNotFoundException(int id) : base(string.Format(DefaultMessage, id))
        {
        }

        public InstallmentDoesNotFoundException(string message) : base(message)
        {
        }

        public InstallmentDoesNotFoundException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
