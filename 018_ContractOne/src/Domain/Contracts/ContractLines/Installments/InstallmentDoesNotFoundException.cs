/*
 * Signals a missing installment. The int constructor builds its message from MessageService with
 * the id. The other two constructors pass the message, and any inner exception, straight to
 * Exception.
 */
using System;

namespace ContractOne.Domain.Contracts.ContractLines.Installments
{
    public class InstallmentDoesNotFoundException : Exception
    {
        public InstallmentDoesNotFoundException(int id) : base(MessageService.Message(MessageSystem.InstallmentNotFound, id.ToString()))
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
