/*
 * Reads, inserts and updates history rows of one distribution calculation. Reads return all rows
 * for a calculation id, ordered newest first, and writes go to the entity's own Add and Update.
 */
using System.Collections.Generic;
using ContractOne.DI.DistributionInvestors.DistributionsCalculation;
using ContractOne.DI.Factory;
using Obberel.DI;

namespace ContractOne.Infra.DistributionCalculations
{
    public class DistributionCalculationHistRepository : IDistributionCalculationHistRepository
    {
        /// <summary>
        /// Filters on DistributionCalculationId and sorts by Id descending. For example, rows with
        /// Id 3, 7 and 5 come back as 7, 5, 3.
        /// </summary>
        public List<DistributionCalculationHist> GetByDist(int distributionCalculationId)
        {
            var dc = DBContractOne.CreateObject<DistributionCalculationHist>();
            var query = new TableQuery(dc);

            query.Where.Add(new QueryParam(dc.Collumns[DistributionCalculationHist.FieldsName.DistributionCalculationId],
                distributionCalculationId));

            query.OrderBy.Add(new OrderBy(new QueryParam(dc.Collumns[DistributionCalculationHist.FieldsName.Id]),
                eOrder.Descending));

            return dc.FillCollection<DistributionCalculationHist>(query);
        }

        public void Add(DistributionCalculationHist distributionCalculationHist)
        {
            distributionCalculationHist.Add();
        }

        public void Update(DistributionCalculationHist distributionCalculationHist)
        {
            distributionCalculationHist.Update();
        }
    }
}
