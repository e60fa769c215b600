/*
 * Exception for a contract line that was not referenced on an MSR line. Besides the standard
 * message and inner-exception constructors, one constructor builds its message from a contract
 * number.
 */
using System;

namespace ContractOne.Domain.Contracts.ContractLineBalances.Exceptions
{
    public class ContractLineWasNotRefOnMsrLineException : Exception
    {
        /// <summary>
        /// Composite format string whose {0} slot receives the contractId passed to the int
        /// constructor.
        /// </summary>
        private static readonly string DefaultMessage =
                "Linha do contrato não foi referênciada na linha da medição. Contrato Nº [{0}]";

        public ContractLineWasNotRefOnMsrLineException(int contractId) : base(string.Format(DefaultMessage, contractId))
        {
        }

        public ContractLineWasNotRefOnMsrLineException(string message) : base(message)
        {
        }

        public ContractLineWasNotRefOnMsrLineException(string message, Exception innerException) : base(message,
                innerException)
        {
        }
    }
}
