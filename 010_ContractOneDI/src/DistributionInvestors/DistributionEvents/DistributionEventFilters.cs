/*
 * Holds an optional reference-date range plus integer status, contract, release-type and origin
 * values that are used together to filter distribution events.
 */
using System;

namespace ContractOne.DI.DistributionInvestors.DistributionEvents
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
