/*
 * Holds one line of a distribution accounting entry: its number, release type, nature, percentage,
 * account and account name, debit or credit amount, and memo text.
 */
using ContractOne.Business.Accountings;

namespace ContractOne.Business.DistributionInvestors.DistributionsCalculation
{
    public class DistributionAccountingLine : IDistributionAccountingLine
	{
		public int LineNum { get; set; }
		public string ReleaseType { get; set; }
		public TypeNatureEnum Nature { get; set; }
		public decimal ValuePercentage { get; set; }
		public string Account { get; set; }
		public string AccountName { get; set; }
		public decimal Debit { get; set; }
		public decimal Credit { get; set; }
		public string LineMemo { get; set; }
	}
}
