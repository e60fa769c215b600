/*
 * Parameter set like the account balance one, but keyed by a financial report id and category
 * instead of an account, with a date range.
 */
namespace ContractOne.DI.DistributionInvestors.StoredProcedures
{
    public class GetDistributionFinancialReportBalance
    {
        public string ReportId { get; set; }
        public string ReportCateg { get; set; }
        public int ContractId { get; set; }
        public int ContractLineId { get; set; }
        public int ContractLineDistribValueId { get; set; }
        public DateTime DataStar { get; set; }
        public DateTime DataEnd { get; set; }
    }
}
