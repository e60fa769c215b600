/*
 * Product period states. None is 0, then Active and Inactive.
 */
namespace ContractOne.DI.Undertakings.Products.UndertakingProducts
{
    public enum UndertakingProductPeriodStatusEnum
    {
        None = 0,
        Active = 1,
        Inactive = 2,
    }
}
