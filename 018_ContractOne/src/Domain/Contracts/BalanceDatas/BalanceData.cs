/*
 * Holds five decimal balance amounts for a contract, one per source such as measurement or
 * additive, each zero until set.
 */
namespace ContractOne.Domain.Contracts.BalanceDatas
{
    public class BalanceData
    {
        public decimal Contract { get; set; }
        public decimal InitialMeasurement { get; set; }
        public decimal Measurement { get; set; }
        public decimal Additive { get; set; }
        public decimal Disagreement { get; set; }
        public BalanceData()
        {
        }


    }
}
