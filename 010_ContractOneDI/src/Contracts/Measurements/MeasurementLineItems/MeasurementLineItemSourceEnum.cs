/*
 * Where a measurement line item comes from; None is 0.
 */
namespace ContractOne.DI.Contracts.Measurements.MeasurementLineItems
{
    public enum MeasurementLineItemSourceEnum
    {
        None = 0,

        ContractItemList = 1,

        NewItem = 2,
    }
}
