/*
 * Offers add, update, remove, batch SaveFromList, full listing and by-id lookup for
 * ProductSaleReportStatus records; every mutating member returns void, so none of them can report
 * failure through a return value.
 */
using ContractOne.Domain.BusinessOne.ProductSaleReportsStatus;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.ProductSaleReportsStatus
{
    public interface IProductSaleReportStatusService
    {
        void Add(ProductSaleReportStatus productSaleReportStatus);
        void Update(ProductSaleReportStatus productSaleReportStatus);
        void Remove(ProductSaleReportStatus productSaleReportStatus);
        void SaveFromList(List<ProductSaleReportStatus> productSaleReportStatus);
        List<ProductSaleReportStatus> GetAll();
        ProductSaleReportStatus GetById(int Id);
    }
}
