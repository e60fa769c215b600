/*
 * Sale report states. None is 0, and values 0 to 3 carry the same names as in
 * ExpenseApportionmentStatusEnum.
 */
namespace ContractOne.DI.Undertakings.Products.ProductSaleReports
{
    public enum ProductSaleReportStatusEnum
    {
        None = 0,
        Active = 1,
        Closed = 2,
        Provisioned = 3,
    }

}
