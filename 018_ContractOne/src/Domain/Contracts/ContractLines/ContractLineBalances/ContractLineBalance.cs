/*
 * Records one quantity and amount movement for a contract line. The base type is stored as an int
 * with an enum view. Two methods fill the record from a ContractLine.
 */
using ContractOne.Domain.Enums;
using ContractOne.Domain.Extensions;
using System;

namespace ContractOne.Domain.Contracts.ContractLines.ContractLineBalances
{
    public class ContractLineBalance
    {
        public int Id { get; set; }
        public int ContractLineId { get; set; }
        public int BaseTypeId { get; set; }

        public BalanceLineTypeEnum BaseTypeEnum
        {
            get { return (BalanceLineTypeEnum)BaseTypeId; }
            set { BaseTypeId = (int)value; }
        }
        public DateTime DateAdd { get; set; }
        public int BaseId { get; set; }
        public decimal QuantityIn { get; set; }
        public decimal AmountIn { get; set; }
        public decimal QuantityOut { get; set; }
        public decimal AmountOut { get; set; }
        public decimal Quantity { get; set; }
        public decimal Amount { get; set; }
        public decimal QtdBeforeCorrection { get; set; }
        public int BaseLineId { get; set; }

        /// <summary>
        /// Records the initial balance as an outflow and stores what remains. Example:
        /// QuantityBalance 100 and InicialBalanceQuantity 30 give QuantityOut 30 and Quantity 70.
        /// Amounts follow the same rule.
        /// </summary>
        public void SetBalanceOfInitialMeasurement(ContractLine contractLine)
        {
            ContractLineId = contractLine.Id;
            BaseTypeId = (int)BalanceLineTypeEnum.InitialBalance;
            BaseId = contractLine.ContractId;
            QuantityIn = 0;
            QuantityOut = contractLine.InicialBalanceQuantity;
            AmountIn = 0;
            AmountOut = contractLine.InicialBalance;
            Quantity = contractLine.QuantityBalance - QuantityOut;
            Amount = contractLine.LineTotalBalance - AmountOut;
        }
        
        /// <summary>
        /// Sets only the line, the type and the base id. Quantities, amounts and DateAdd keep
        /// whatever values they had. The same is true of DateAdd in the method above.
        /// </summary>
        public void SetBalanceReference(ContractLine contractLine)
        {
            ContractLineId = contractLine.Id;
            BaseTypeId = (int)BalanceLineTypeEnum.SalesOrder;
            BaseId = contractLine.ContractId;
        }
    }
}
