/*
 * Declares storage for beneficiary history rows: adding one, and listing those for a calculation
 * history id.
 */
using System.Collections.Generic;

namespace ContractOne.DI.DistributionInvestors.DistributionsCalculation
{
    public interface IDistributionCalculationBeneficiaryHistRepository
    {
        List<DistributionCalculationBeneficiaryHist> GetByDistributionCalculationHistId(int distributionCalculationHistId);

        void Add(DistributionCalculationBeneficiaryHist distributionCalculationBeneficiaryHist);
    }
}
