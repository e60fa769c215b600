/*
 * Loads one product revenue type by Id through a fresh DBContractOne adapter. It returns the first
 * matching row, or null when no row has that Id.
 */
using Obberel.DI;
using System.Linq;

using ContractOne.DI.Factory;
using ContractOne.DI.Undertakings.Products.ProductSaleReports;
using ContractOne.DI.Undertakings.Products.ProductSaleReports.Repositories;

namespace ContractOne.Infra.Undertakings.Products.ProductSaleReports
{
  public class ProductRevenueTypeRepository : IProductRevenueTypeRepository
  {
    public ProductRevenueType Get(int id)
    {
      var productRevenueType = DBContractOne.CreateObject<ProductRevenueType>();
      var query = new TableQuery(productRevenueType, false);

      query.Where.Add(new QueryParam(productRevenueType.Collumns[ProductRevenueType.FieldsName.Id], id));

      return productRevenueType.FillCollection<ProductRevenueType>(query).FirstOrDefault();
    }
  }
}
