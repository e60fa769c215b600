/*
 * Declares a revenue type lookup by id and ValidRemove, a void check keyed by the revenue type id.
 */
namespace ContractOne.DI.Undertakings.Products.ProductSaleReports.Services
{
    public interface IProductRevenueTypeService
    {
        ProductRevenueType Get(int id);
        void ValidRemove(int revenueTypeId);
    }
}
