/*
 * Plain data holder that bundles a beneficiary provision with its measurement, contract and
 * setting objects, plus two integer values, for a caller to pass around as one unit.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Measurements;
using ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions;
using ContractOne.DI.Settings;

namespace ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryDistributions
{
    public class BeneficiaryProvisionDistributionDocToAllow
    {
        public BeneficiaryProvision BeneficiaryProvision { get; set; }
        public Measurement Measurement { get; set; }
        public Contract Contract { get; set; }
        /// <summary>
        /// No range check is made here, so zero or negative values are kept as set.
        /// </summary>
        public int QtdDist { get; set; }
        public Setting Setting { get; set; }
        public int BplId { get; set; }
    }
}
