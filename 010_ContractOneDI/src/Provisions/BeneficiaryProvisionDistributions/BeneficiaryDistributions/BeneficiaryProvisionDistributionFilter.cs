/*
 * Filter values that narrow beneficiary provision distributions by contract, contract line,
 * company database, classification, effective date range, measurement and status. It also offers
 * one check on the status.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions;
using System;

namespace ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryDistributions
{
    public class BeneficiaryProvisionDistributionFilter : IBeneficiaryProvisionDistributionFilter
    {
        public int ContractLineId { get; set; }
        public string CompanyDb { get; set; }
        public ClassificationProvisionTypeEnum ClassificationProvisionTypeEnum { get; set; }
        public int ContractId { get; set; }
        /// <summary>
        /// Nothing keeps EffDateInitial before EffDateFinal, and unset dates stay
        /// DateTime.MinValue.
        /// </summary>
        public DateTime EffDateInitial { get; set; }
        public DateTime EffDateFinal { get; set; }
        public int BenefProvMeasurementId { get; set; }

        public BeneficiaryProvisionStatusEnum BeneficiaryProvisionStatusEnum { get; set; }

        /// <summary>
        /// Returns true only when the current status equals PartialAllowedProvisioned. Equals
        /// compares the enum values, so any other status gives false.
        /// </summary>
        public bool IsMsrPartialAllowedProvisioned() => BeneficiaryProvisionStatusEnum.PartialAllowedProvisioned.Equals(BeneficiaryProvisionStatusEnum);
    }
}
