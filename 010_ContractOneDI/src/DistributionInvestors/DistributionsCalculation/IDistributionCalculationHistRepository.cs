/*
 * Declares storage for calculation history rows: listing them by calculation id, adding one, and
 * updating one.
 */
using System.Collections.Generic;

namespace ContractOne.DI.DistributionInvestors.DistributionsCalculation
{
    public interface IDistributionCalculationHistRepository
    {
        List<DistributionCalculationHist> GetByDist(int distributionCalculationId);

        void Add(DistributionCalculationHist distributionCalculationHist);
        void Update(DistributionCalculationHist distributionCalculationHist);
    }
}
