/*
 * Holds one row produced by the IRRF base query: a beneficiary's value in the distribution-base
 * release of a calculation. It also holds the reserve fund, deduction and fixed or minimum rent
 * sums that the query adds up for that same beneficiary. The property names match the query's
 * column aliases, because the rows are mapped by name. The release list is created empty in the
 * constructor, and that query does not fill it.
 */
using LinqToDB;

using System;
using System.Collections.Generic;

using ContractOne.Domain;

namespace ContractOne.Business.DistributionInvestors.DistributionsCalculation
{
    public class DistributionCalculationBaseValueOfIrrf
    {
        public DistributionCalculationBaseValueOfIrrf()
        {
            DistributionCalculationsRelease = new List<DistributionCalculationRelease>();
        }

        public int DistributionCalculationId { get; set; }
        public int DistributionCalculationReleaseId { get; set; }
        public int DistributionReleaseTypeId { get; set; }
        public DateTime ReferenceDate { get; set; }
        public int ContractId { get; set; }
        public int ClassificationId { get; set; }
        public bool AddReserveFundToIrrfBase { get; set; }
        public string RootCnpj { get; set; }
        public string ReleaseTypeDescription { get; set; }
        public int ReleaseTypeOrder { get; set; }
        public int CalculationBeneficiaryId { get; set; }
        public int DistributionCalculationUnitId { get; set; }
        public int BeneficiaryId { get; set; }
        public string BeneficiaryCode { get; set; }
        public string BeneficiaryName { get; set; }
        public bool BenefIsPhysicalPerson { get; set; }
        public decimal BeneficiaryValue { get; set; }
        public decimal ReserveFundValue { get; set; }
        public decimal DeductionsValue { get; set; }
        public decimal FixedMinimumRent { get; set; }
        public List<DistributionCalculationRelease> DistributionCalculationsRelease { get; set; }
    }
}
