/*
 * Parameter set for a distribution account balance lookup: an account, contract, contract line and
 * distribution value ids, and a date range.
 */
namespace ContractOne.DI.DistributionInvestors.StoredProcedures
{
    public class GetDistributionAccountBalance
    {
        public string Account { get; set; }
        public int ContractId { get; set; }
        public int ContractLineId { get; set; }
        public int ContractLineDistribValueId { get; set; }
        public DateTime DataStar { get; set; }
        public DateTime DataEnd { get; set; }
    }
}
