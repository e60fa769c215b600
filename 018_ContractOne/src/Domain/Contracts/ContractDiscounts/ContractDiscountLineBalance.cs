/*
 * Records one movement on a contract discount line's balance: amounts in, out and total, plus the
 * source document it came from. Validate throws a plain Exception at the first broken rule.
 */
using System;

namespace ContractOne.Domain.Contracts.ContractDiscounts
{
    public class ContractDiscountLineBalance
    {
        public ContractDiscountLineBalance()
        {
            // DateAdd defaults to the local time when the object is created; callers can overwrite
            // it afterwards.
            DateAdd = DateTime.Now;
        }
        public int Id { get; set; }
        public int ContractDiscountLineId { get; set; }

        //Origem da movimentação (designe nota fiscal/medição)
        public int BaseTypeId { get; set; }

        public DateTime DateAdd { get; set; }
        public int BaseId { get; set; }
        public decimal AmountIn { get; set; }
        public decimal AmountOut { get; set; }
        public decimal Amount { get; set; }

        public Enums.BalanceLineTypeEnum BaseTypeEnum
        {
            get => (Enums.BalanceLineTypeEnum)BaseTypeId;
            set => BaseTypeId = (int)value;
        }

        public void Validate()
        {
            // A line id is required unless the source is a measurement. For example, a measurement
            // movement with ContractDiscountLineId 0 passes this check but still needs a non-zero
            // BaseId below.
            if (ContractDiscountLineId == 0 && BaseTypeEnum != Enums.BalanceLineTypeEnum.Measurement)
                throw new Exception(MessageService.Message(MessageSystem.RequiredLineDiscount));

            // A Default source fails even when a line id is set.
            if (BaseTypeEnum == Enums.BalanceLineTypeEnum.Default)
                throw new Exception(MessageService.Message(MessageSystem.RequiredSourceDiscount));

            // BaseId 0 fails for every source type.
            if (BaseId == 0)
                throw new Exception(MessageService.Message(MessageSystem.RequiredCodeDiscount));
        }
    }

}
