/*
 * Reads measurement line items filtered by their measurement line id. One method keeps only the
 * first match and the other returns all matches, using the same query.
 */
using ContractOne.DI.Contracts.Measurements.MeasurementLineItems;
using ContractOne.DI.Contracts.Measurements.Repositories;
using ContractOne.DI.Factory;
using Obberel.DI;

namespace ContractOne.Infra.Measurements;

public class MeasurementLineItemRepository : IMeasurementLineItemRepository
{
    /// <summary>
    /// Returns the first row the query yields, or null when there is none. Any further items for
    /// the same line are dropped.
    /// </summary>
    public MeasurementLineItem? GetMeasurementLineItemByMeasurementLineId(int measurementLineId)
    {
        MeasurementLineItem measurementLineItem = DBContractOne.CreateObject<MeasurementLineItem>();

        TableQuery query = new(measurementLineItem);

        query.Where.Add(new QueryParam(measurementLineItem.Collumns[MeasurementLineItem.FieldsName.MeasurementLineId], measurementLineId));

        return measurementLineItem.FillCollection<MeasurementLineItem>(query).FirstOrDefault();
    }

    /// <summary>
    /// Returns every item for the line, unlike the single-item method above.
    /// </summary>
    public List<MeasurementLineItem>? GetMeasurementLineItemsByMeasurementLineId(int measurementLineId)
    {
        MeasurementLineItem measurementLineItem = DBContractOne.CreateObject<MeasurementLineItem>();

        TableQuery query = new(measurementLineItem);

        query.Where.Add(new QueryParam(measurementLineItem.Collumns[MeasurementLineItem.FieldsName.MeasurementLineId], measurementLineId));

        return measurementLineItem.FillCollection<MeasurementLineItem>(query);
    }
}
