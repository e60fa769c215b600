/*
 * Holds one beneficiary's share under a calculation unit: the property and beneficiary percentages
 * and values, and the reserve fund, fixed or minimum rent and deduction amounts. It also holds the
 * IRRF base, rate and amount, the net value, and the order and document type and entry pairs. It
 * links upward through DistributionCalculationUnitId. IrrfOrigin is a plain integer with no enum
 * wrapper here.
 */
using System;

namespace ContractOne.Business.DistributionInvestors.DistributionsCalculation
{
    public class DistributionCalculationBeneficiary
    {
		#region Properties 
        public int Id { get; set; }
        public int DistributionCalculationUnitId { get; set; }
        public int DistributionReleaseTypeId { get; set; }
        public int PropertyId { get; set; }
        public string PropertyCode { get; set; }
        public string PropertyName { get; set; }
        public decimal PropertyPercent { get; set; }
        public decimal PropertyValue { get; set; }
        public int BeneficiaryId { get; set; }
        public string BeneficiaryCode { get; set; }
        public string BeneficiaryName { get; set; }
        public bool BenefIsPhysicalPerson { get; set; }
        public decimal BeneficiaryPercent { get; set; }
        public decimal BeneficiaryValue { get; set; }
        public decimal ReserveFundValue { get; set; }
        public decimal FixedMinimumRent { get; set; }
        public int IrrfOrigin { get; set; }
        public decimal IrrfBaseValue { get; set; }
        public decimal IrrfRate { get; set; }
        public decimal IrrfAmount { get; set; }
        public decimal DeductionsValue { get; set; }
        public decimal NetValue { get; set; }
        public int OrderType { get; set; }
        public int OrderEntry { get; set; }
        public int DocType { get; set; }
        public int DocEntry { get; set; }
        public DateTime DateChange { get; set; }
        public string UserChange { get; set; }

		#endregion
	}
}
