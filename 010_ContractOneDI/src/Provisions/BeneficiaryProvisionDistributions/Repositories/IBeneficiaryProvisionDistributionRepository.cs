/*
 * Reads beneficiary provision distributions that match an IBeneficiaryProvisionDistributionFilter,
 * which carries every criterion in one object.
 */
using System.Collections.Generic;
using ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryDistributions;

namespace ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.Repositories
{
    public interface IBeneficiaryProvisionDistributionRepository
    {
        List<BeneficiaryProvisionDistribution> GetDistributions(IBeneficiaryProvisionDistributionFilter filter);
    }
}
