/*
 * Raised by ContractDiscountLineBalanceService.CheckifExistsEnoughBalance when a measurement's
 * discount value is above the discount line's last balance.
 */
namespace ContractOne.Domain.Contracts.ContractLineBalances.Exceptions
{
    using System;

    public class DiscountExceedsBalanceException : Exception
    {
        #region Properties

        private static readonly string DefaultMessage = "Valor maior que o saldo não é permitido para o desconto.";

        #endregion

        #region Constructors

        public DiscountExceedsBalanceException() : base(DefaultMessage) { }

        public DiscountExceedsBalanceException(string discountDescription, decimal discountValue, decimal balance)
            : base(FormatMessage(discountDescription, discountValue, balance))
        {
        }

        public DiscountExceedsBalanceException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// Builds a multi-line message: the default text, then the discount description, value and
        /// balance. Both numbers use two decimal places in the current culture's N2 format.
        /// </summary>
        private static string FormatMessage(string discountDescription, decimal discountValue, decimal balance) =>
            $"{DefaultMessage}.\n" +
            $"Descrição do Desconto [{discountDescription}]\n" +
            $"Valor do Desconto [{discountValue:N2}]\n" +
            $"Saldo do Desconto [{balance:N2}]";

        #endregion
    }
}
