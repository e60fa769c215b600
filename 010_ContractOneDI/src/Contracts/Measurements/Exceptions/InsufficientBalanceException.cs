/*
 * Exception raised with a localized message saying that the balance of the given contract line is
 * lower than the item value on the purchase order.
 */
using System;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.DI.Contracts.Measurements.Exceptions
{
    public class InsufficientBalanceException : Exception
    {
        public InsufficientBalanceException(int contractlineId) : base("O Saldo da linha {0} é inferior ao valor do item informado no pedido de compra".i18n(contractlineId)) { }
    }
}
