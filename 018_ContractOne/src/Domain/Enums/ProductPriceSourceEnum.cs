/*
 * Chooses whether a product price comes from a calculation factor or the total area.
 */
namespace ContractOne.Domain.Enums
{
    public enum ProductPriceSourceEnum
    {
        None = 0,
        CalculationFactor = 1,
        AreaTotal = 2
    }
}
