/*
 * One balance line: an id, the id of its base type, a description and a decimal amount.
 */
namespace ContractOne.Domain.Contracts.BalanceDatas
{
    public class BalanceResult
    {
        public int Id
        {
            get; set;
        }
        public int BaseTypeId
        {
            get; set;
        }
        public string Description
        {
            get; set;
        }
        public decimal Amount
        {
            get; set;
        }
    }
}
