/*
 * Declares a single lookup of a ProductRevenueType by integer id.
 */
namespace ContractOne.DI.Undertakings.Products.ProductSaleReports.Repositories
{
    public interface IProductRevenueTypeRepository
    {
        ProductRevenueType Get(int id);
    }
}
