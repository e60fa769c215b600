/*
 * Declares ProductSaleReport storage: add, remove, update, list all and fetch by id. The period
 * query takes a status id and start and end DateTime values.
 */
using System;
using System.Collections.Generic;

namespace ContractOne.Domain.BusinessOne.ProductSaleReports
{
    public interface IProductSaleReportRepository
    {
        void Add(ProductSaleReport productSaleReport);
        void Remove(ProductSaleReport productSaleReport);
        void Update(ProductSaleReport productSaleReport);

        List<ProductSaleReport> GetAll();

        List<ProductSaleReport> GetProductSalesReportByStatusAndPeriod(int statusId, DateTime startDateOfSale, DateTime endDateOfSale);

        ProductSaleReport GetById(int id);
    }
}
