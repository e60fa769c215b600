/*
 * Plain data holder pairing a short group number with its payment group text.
 */
namespace ContractOne.Domain.BusinessOne.CoditionPayments
{
    public class ConditionPayment
    {
        public short GroupNum { get; set; }
        public string PymntGroup { get; set; }
    }
}
