/*
 * Declares data access for the sales import: the documents for company sources in a date range
 * with a given ImportStatusEnum, the latest document for a contract, store and date from a given
 * source, and a DataTable of contract ids for idLoja and a company source id.
 */
using ContractOne.DI.Importations;
using ContractOne.DI.Settings;
using ContractOne.DI.Undertakings.Products.ProductSaleReports;
using Obberel.Framework;
using System.Data;

namespace ContractOne.DI.Undertakings.Repositories
{
    public interface IControlShopImportationRepository
    {
        List<DocumentSaleReport> GetDocumentsSaleReport(List<CompanySource> compSources, DateTime periodInitial, DateTime periodFinal, ImportStatusEnum status);
        DocumentSaleReport GetLastDocument(int contractId, int storeId, DateTime date, ProductSaleReportSourceEnum source);
        DataTable GetContractIdQuery(int idLoja, int compSourceId);
    }
}
