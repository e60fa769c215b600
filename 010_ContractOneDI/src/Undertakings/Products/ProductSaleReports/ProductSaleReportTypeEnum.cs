/*
 * Whether a sale report is per contract or per item. None is 0.
 */
namespace ContractOne.DI.Undertakings.Products.ProductSaleReports
{
    public enum ProductSaleReportTypeEnum
    {
        None = 0,
        Contract = 1,
        Item = 2,
    }
}
