/*
 * Links a calculation release to a distribution event line and records a reference date and a line
 * value for that link.
 */
using System;

namespace ContractOne.Business.DistributionInvestors.DistributionsCalculation
{
    public class DistributionCalculationEvent
    {
        public int Id { get; set; }
        public int DistributionCalculationReleaseId { get; set; }
        public int DistributionEventLineId { get; set; }
        public DateTime ReferenceDate { get; set; }
        public decimal LineValue { get; set; }
    }
}
