/*
 * Carries the search criteria for distribution events; the two reference dates are nullable so
 * either end of the date range can be left open.
 */
using System;

namespace ContractOne.Business.DistributionInvestors.DistributionEvents
{
    public class DistributionEventFilters : IDistributionEventFilters
    {
        public DateTime? RefDateStart { get; set; }
        public DateTime? RefDateEnd { get; set; }
        public int Status { get; set; }
		public int ContractId { get; set; }
		public int ReleaseTypeId { get; set; }
		public int Origin { get; set; }
	}
}
