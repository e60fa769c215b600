/*
 * One entry in the running statement of a contract discount line, stored in
 * IV_C1_ContractDiscountLineBalance: the amount moved in or out and the balance after it. Validate
 * checks an entry before it is saved and throws at the first rule broken rather than collecting
 * them.
 */
using ContractOne.Domain.Extensions;

namespace ContractOne.Domain.Contracts.ContractLineBalances
{
    using System;
    using LinqToDB.Mapping;

    [Table(Name = "IV_C1_ContractDiscountLineBalance")]
    public class ContractDiscountLineBalance
    {
        #region Properties

        [Column(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }

        [Column] public int ContractDiscountLineId { get; set; }
        [Column] public int BaseTypeId { get; set; }
        [Column] public DateTime? DateAdd { get; set; }
        [Column] public int BaseId { get; set; }
        [Column] public decimal AmountIn { get; set; }
        [Column] public decimal AmountOut { get; set; }
        [Column] public decimal Amount { get; set; }

        [NotColumn]
        public BalanceLineTypeEnum BaseTypeEnum
        {
            get => (BalanceLineTypeEnum)BaseTypeId;
            set => BaseTypeId = (int)value;
        }

        #endregion

        #region Methods

        public void Validate()
        {
            // An entry whose base is a measurement may carry no discount line id; every other base
            // needs one.
            if (ContractDiscountLineId == 0 & !(BaseTypeEnum == BalanceLineTypeEnum.Measurement))
            {
                throw new Exception("Obrigatório linha do desconto no extrato do desconto");
            }

            if (BaseTypeEnum == BalanceLineTypeEnum.None)
            {
                throw new Exception("Obrigatório origem no extrato do desconto");
            }

            if (BaseId == 0)
            {
                throw new Exception("Obrigatório código da origem no extrato do desconto");
            }

            if (AmountIn + AmountOut <= decimal.Zero && ContractDiscountLineId != 0)
            {
                throw new Exception(
                    "Deve haver entrada ou saída no saldo do desconto do extrato do contrato.\n Desconto do contrato Nº [{0}]".Fmt(ContractDiscountLineId)
                );
            }
        }

        #endregion
    }
}
