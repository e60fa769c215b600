/*
 * Declares reads of measurement line items by measurement line id, returning either one item or
 * the whole list.
 */
using ContractOne.DI.Contracts.Measurements.MeasurementLineItems;
using ContractOne.DI.Measurements;

namespace ContractOne.DI.Contracts.Measurements.Repositories;

public interface IMeasurementLineItemRepository
{
    MeasurementLineItem GetMeasurementLineItemByMeasurementLineId(int measurementLineId);
    List<MeasurementLineItem> GetMeasurementLineItemsByMeasurementLineId(int measurementLineId);
}
