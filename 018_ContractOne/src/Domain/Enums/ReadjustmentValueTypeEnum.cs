/*
 * Picks where a readjusted value comes from; PriceList is the only option beyond None.
 */
namespace ContractOne.Domain.Enums
{
    public enum ReadjustmentValueTypeEnum
    {
        None = 0,
        PriceList = 1
    }
}
