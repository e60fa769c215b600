/*
 * Reads and writes beneficiary history rows of a distribution calculation. Reads filter on the
 * parent calculation-history id, and inserts are left to the entity's own Add.
 */
using System.Collections.Generic;
using ContractOne.DI.DistributionInvestors.DistributionsCalculation;
using ContractOne.DI.Factory;
using Obberel.DI;

namespace ContractOne.Infra.DistributionCalculations
{
    public class DistributionCalculationBeneficiaryHistRepository :
        IDistributionCalculationBeneficiaryHistRepository
    {
        /// <summary>
        /// Returns every row whose DistributionCalculationHistId equals the argument, or an empty
        /// list. No ordering is added to the query.
        /// </summary>
        public List<DistributionCalculationBeneficiaryHist> GetByDistributionCalculationHistId(int distributionCalculationHistId)
        {
            var dcb = DBContractOne.CreateObject<DistributionCalculationBeneficiaryHist>();
            var query = new TableQuery(dcb);

            query.Where.Add(new QueryParam(dcb.Collumns[DistributionCalculationBeneficiaryHist.FieldsName.DistributionCalculationHistId],
                distributionCalculationHistId));

            return dcb.FillCollection<DistributionCalculationBeneficiaryHist>(query);
        }

        public void Add(DistributionCalculationBeneficiaryHist distributionCalculationBeneficiaryHist)
        {
            distributionCalculationBeneficiaryHist.Add();
        }
    }  
}
