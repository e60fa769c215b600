/*
 * Where a sale report came from. None is 0, the default.
 */
namespace ContractOne.DI.Undertakings.Products.ProductSaleReports
{
    public enum ProductSaleReportSourceEnum
    {
        None = 0,
        ContractOne = 1,
        ControlShop = 2,
    }
}
