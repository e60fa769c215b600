/*
 * Repeats the history repository's three members. It adds CreateDistributionCalculationHist, which
 * takes a calculation, a message and an object type and returns a history row.
 */
using System.Collections.Generic;

namespace ContractOne.DI.DistributionInvestors.DistributionsCalculation
{
    public interface IDistributionCalculationHistService
    {
        List<DistributionCalculationHist> GetByDistributionCalculationId(int distributionCalculationId);
        void Add(DistributionCalculationHist distributionCalculationHist);
        void Update(DistributionCalculationHist distributionCalculationHist);
        DistributionCalculationHist CreateDistributionCalculationHist(DistributionCalculation distribution, string message, int objType);
    }
}
