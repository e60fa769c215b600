/*
 * Describes an accounting entry for a distribution: posting dates, branch, scenario, the
 * distribution it belongs to, debit and credit totals, and its lines. The constructor creates an
 * empty line list. The totals are plain properties and are not computed from the lines here.
 */
using ContractOne.Business.Accountings;
using System;
using System.Collections.Generic;

namespace ContractOne.Business.DistributionInvestors.DistributionsCalculation
{
    public class DistributionAccounting : IDistributionAccounting
	{
		public DistributionAccounting()
		{
			Lines = new List<IDistributionAccountingLine>();
		}

		public DateTime RefDate { get; set; }
		public DateTime TaxDate { get; set; }
		public DateTime DueDate { get; set; }
		public int BranchCode { get; set; }
		public string Scenario { get; set; }
		public int DistributionId { get; set; }
		public decimal TotalDebit { get; set; }
		public decimal TotalCredit { get; set; }
		public List<IDistributionAccountingLine> Lines { get; set; }
	}
}
