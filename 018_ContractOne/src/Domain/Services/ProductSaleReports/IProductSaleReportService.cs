/*
 * Supports create, update, remove and batch-save operations on ProductSaleReport records, plus a
 * lookup by id and a filtered query.
 */
using ContractOne.Domain.BusinessOne.ProductSaleReports;
using System;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.ProductSaleReports
{
    public interface IProductSaleReportService
    {
        void Add(ProductSaleReport productSaleReport);
        void Update(ProductSaleReport productSaleReport);
        void Remove(ProductSaleReport productSaleReport);
        void SaveFromList(List<ProductSaleReport> productSaleReport);
        List<ProductSaleReport> GetAll();
        /// <summary>
        /// Filters by a status id and by start and end DateTime values; both bounds are required
        /// and cannot be null.
        /// </summary>
        List<ProductSaleReport> GetProductSalesReportByStatusAndPeriod(int statusId, DateTime startDateOfSale, DateTime endDateOfSale);
        ProductSaleReport GetById(int Id);
    }
}
