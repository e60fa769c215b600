/*
 * One entry in the running statement of a contract line, stored in IV_C1_ContractLineBalance: the
 * quantity and amount moved in and out, and the quantity and amount left after it. BaseTypeEnum is
 * an unmapped typed view over BaseTypeId.
 */
namespace ContractOne.Domain.Contracts.ContractLineBalances
{
    using System;
    using LinqToDB.Mapping;

    [Table(Name = "IV_C1_ContractLineBalance")]
    public class ContractLineBalance
    {
        #region Properties

        [Column(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }

        [Column] public int ContractLineId { get; set; }
        [Column] public int BaseTypeId { get; set; }
        [Column] public DateTime DateAdd { get; set; }
        [Column] public int BaseId { get; set; }

        [Column] public decimal QuantityIn { get; set; }

        [Column] public decimal AmountIn { get; set; }

        [Column] public decimal QuantityOut { get; set; }

        [Column] public decimal AmountOut { get; set; }

        [Column] public decimal Quantity { get; set; }

        [Column] public decimal Amount { get; set; }

        /// <summary>
        /// Holds the Quantity an entry had before ContractLineBalanceService.CorrectQuantity
        /// replaced it.
        /// </summary>
        [Column] public decimal QtdBeforeCorrection { get; set; }

        #endregion

        #region Properties

        /// <summary>
        /// For measurement-based entries this is the id of the measurement line; BaseId holds the
        /// measurement.
        /// </summary>
        [Column] public int BaseLineId { get; set; }

        [NotColumn]
        public BalanceLineTypeEnum BaseTypeEnum
        {
            get => (BalanceLineTypeEnum)BaseTypeId;
            set => BaseTypeId = (int)value;
        }

        #endregion
    }
}
