/*
 * Repeats the beneficiary history repository's two members. It adds a factory that returns a
 * history row built from a history id, a beneficiary, a message and a docEntry number.
 */
using System.Collections.Generic;

namespace ContractOne.DI.DistributionInvestors.DistributionsCalculation
{
    public interface IDistributionCalculationBeneficiaryHistService
    {
        List<DistributionCalculationBeneficiaryHist> GetByDistributionCalculationHistId(int distributionCalculationHistId);
        void Add(DistributionCalculationBeneficiaryHist distributionCalculationBeneficiaryHist);
        DistributionCalculationBeneficiaryHist CreateDistributionCalculationBeneficiaryHist(int distributionCalculationHistId, DistributionCalculationBeneficiary distributionCalcBeneficiary, string message, int docEntry);
    }
}
