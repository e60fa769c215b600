/*
 * Declares ProductSaleReportStatus storage: add, remove, update, list all and fetch one by id.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.BusinessOne.ProductSaleReportsStatus
{
    public interface IProductSaleReportStatusRepository
    {
        void Add(ProductSaleReportStatus productSaleReport);
        void Remove(ProductSaleReportStatus productSaleReport);
        void Update(ProductSaleReportStatus productSaleReport);

        List<ProductSaleReportStatus> GetAll();

        ProductSaleReportStatus GetById(int id);
    }
}
