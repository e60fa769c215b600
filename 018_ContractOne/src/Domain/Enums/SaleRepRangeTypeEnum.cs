/*
 * Chooses between one value range and a separate range for each value.
 */
namespace ContractOne.Domain.Enums
{
    public enum SaleRepRangeTypeEnum
    {
        None = 0,
        OneValueRange = 1,
        EachValueRange = 2
    }
}
