/*
 * Exception for a contract line with no quantity balance left. The item constructor fills the item
 * code, item name and line id into the default message with string.Format, without passing it
 * through i18n.
 */
using System;

namespace ContractOne.Domain.Contracts.ContractLines.Exceptions
{
    public class ContractLineWithoutQuantityBalanceException : Exception
    {
        private static readonly string DefaultMessage = "Não há saldo quantidade para o item [{0}]-[{1}]. Linha: [{2}].";

        public ContractLineWithoutQuantityBalanceException(string itemCode, string itemName, int contractLineId) : base(string.Format(DefaultMessage, itemCode, itemName, contractLineId))
        {
        }

        public ContractLineWithoutQuantityBalanceException(string message) : base(message)
        {
        }

        public ContractLineWithoutQuantityBalanceException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
