/*
 * Carries the search criteria for distribution calculations; the constructor starts ContractIds
 * empty rather than null, and the nullable dates let either end of the reference-date range stay
 * open.
 */
using System;
using System.Collections.Generic;

namespace ContractOne.Business.DistributionInvestors.DistributionsCalculation
{
    public class DistributionCalculationFilters : IDistributionCalculationFilters
    {
		public DistributionCalculationFilters()
		{
			ContractIds = new List<int>();
		}

		public int ContractId { get; set; }
		public int UndertakingId { get; set; }
		public string CardCode { get; set; }
		public int Status { get; set; }
		public DateTime? RefDateStart { get; set; }
		public DateTime? RefDateEnd { get; set; }
		public List<int> ContractIds { get; set; }

	}
}
