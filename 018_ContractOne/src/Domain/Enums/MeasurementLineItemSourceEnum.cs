/*
 * Tells whether a measurement line item came from the contract's item list or is new.
 */
namespace ContractOne.Domain.Enums
{
    public enum MeasurementLineItemSourceEnum
    {
        None = 0,
        ContractItemList = 1,
        NewItem = 2,
    }
}
