/*
 * Describes an accounting entry for a distribution: its dates, branch, scenario, distribution id,
 * debit and credit totals, and its lines.
 */
using ContractOne.Business.Accountings;

namespace ContractOne.Business.DistributionInvestors.DistributionsCalculation
{
    public interface IDistributionAccounting
    {
        DateTime RefDate { get; set; }
        DateTime TaxDate { get; set; }
        DateTime DueDate { get; set; }
        int BranchCode { get; set; }
        string Scenario { get; set; }
        int DistributionId { get; set; }
        /// <summary>
        /// The totals sit beside the lines, so a change to line debits or credits does not update
        /// them unless the caller does.
        /// </summary>
        decimal TotalDebit { get; set; }
        decimal TotalCredit { get; set; }

        List<IDistributionAccountingLine> Lines { get; set; }
    }
}
