/*
 * Declares two entry points: importing sales for a list of company sources over a date range, and
 * reimporting a given list of DocumentSaleReport documents.
 */
using ContractOne.DI.Settings;
using System.Collections.Generic;

namespace ContractOne.DI.Undertakings.Products.ProductSaleReports.Services
{
    public interface IControlShopImportationService
    {
        void ImportControlShopSales(List<CompanySource> compSources, DateTime periodInitial, DateTime periodFinal);
        void ReimportControlShopSales(List<DocumentSaleReport> documents);
    }
}
