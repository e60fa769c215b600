/*
 * Looks up one RentMeasurementItem by its beneficiary line, contract line and measurement line
 * ids, with all three equality conditions combined in a single query.
 */
using System.Linq;

namespace ContractOne.DI.Provisions.RentMeasurements.Queries
{
    public class RentMeasurementItemQuery : IRentMeasurementItemQuery
    {
        public RentMeasurementItem GetBy(int rentMsrBenefId, int contractLineId, int measurementLineId)
        {
            var object1 = ContractOne.DI.Factory.DBContractOne.CreateObject<RentMeasurementItem>();
            var query1 = new Obberel.DI.TableQuery(object1, false);
            query1.Where.Add(new Obberel.DI.QueryParam(object1.Collumns[RentMeasurementItem.FieldsName.RentMeasurementBeneficiaryId], rentMsrBenefId));
            query1.Where.Add(new Obberel.DI.QueryParam(object1.Collumns[RentMeasurementItem.FieldsName.ContractLineId], contractLineId));
            query1.Where.Add(new Obberel.DI.QueryParam(object1.Collumns[RentMeasurementItem.FieldsName.MeasurementLineId], measurementLineId));

            // FirstOrDefault returns null when nothing matches. If several rows match, the first
            // one returned is kept, since no ordering is set.
            return object1.FillCollection<RentMeasurementItem>(query1).FirstOrDefault();
        }
    }
}
