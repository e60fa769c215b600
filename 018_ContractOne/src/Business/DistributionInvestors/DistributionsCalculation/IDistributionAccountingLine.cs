/*
 * Describes one line of a distribution accounting entry: its number, release type, nature,
 * percentage, account, debit, credit and memo.
 */
using ContractOne.Business.Accountings;

namespace ContractOne.Business.DistributionInvestors.DistributionsCalculation
{
    public interface IDistributionAccountingLine
    {
        int LineNum { get; set; }
        string ReleaseType { get; set; }
        TypeNatureEnum Nature { get; set; }
        decimal ValuePercentage { get; set; }
        /// <summary>
        /// Account is the only nullable reference here, so a line may have no account.
        /// </summary>
        string? Account { get; set; }
        string AccountName { get; set; }
        decimal Debit { get; set; }
        decimal Credit { get; set; }
        string LineMemo { get; set; }
    }
}
