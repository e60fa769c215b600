/*
 * Holds one calculation unit under a release, tying an undertaking and one of its products to a
 * calculation weight and the resulting distribution value, tax base, tax amount and net value.
 * Beneficiary records point to a unit through their DistributionCalculationUnitId, and the IRRF
 * base query walks from release to unit to beneficiary in that order.
 */
using ContractOne.DI.DistributionInvestors.ReleaseTypes;
using System;

namespace ContractOne.Business.DistributionInvestors.DistributionsCalculation
{
    public class DistributionCalculationUnit
    {
		#region Properties 
        public int Id { get; set; }
        public int DistributionCalculationReleaseId { get; set; }
		public int DistributionReleaseTypeId { get; set; }
		public string ReleaseTypeDescription { get; set; }
		public int UndertakingId { get; set; }
        public string UndertakingName { get; set; }
        public int UndertakingProductIdv { get; set; }
        public string UndertakingProductCode { get; set; }
        public decimal CalculationWeight { get; set; }
        public decimal WeightValue { get; set; }
        public decimal DistributionValue { get; set; }
        public decimal DistributionTaxBasev { get; set; }
        public decimal DistributionTaxAmount { get; set; }
        public decimal DistributionNetValue { get; set; }
        public DateTime DateChange { get; set; }
        public string UserChange { get; set; }
        #endregion
	}
}
