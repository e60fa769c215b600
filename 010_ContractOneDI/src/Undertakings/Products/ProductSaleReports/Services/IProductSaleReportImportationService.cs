/*
 * Declares a sale report spreadsheet import. It implements IProcess and raises start, per-document
 * and end events. SaveSheetInDirectory, SaveSaleReport and IsSaleReportByItem all take a
 * ProductSaleReportTypeEnum, and separate column lists cover the contract and by-item layouts.
 */
using ContractOne.DI.Helpers.Events;
using System.Data;

namespace ContractOne.DI.Undertakings.Products.ProductSaleReports.Services
{
    public interface IProductSaleReportImportationService : IProcess
    {
        event OnProcessDocumentsHandle OnProcessDoc;
        event OnProcessDocumentsHandle OnStartProcessDoc;
        event OnProcessDocumentsHandle OnEndProcessDoc;
        bool HasSaleReportNotImported { get; }
        List<string> ProductSaleReportColumns { get; }
        List<string> ProductSaleReportColumnsByItem { get; }
        /// <summary>
        /// The imported and not-imported lists are settable, while HasSaleReportNotImported is
        /// read-only.
        /// </summary>
        List<ProductSaleReport> ProductSaleReportsImporteds { get; set; }
        List<ProductSaleReportNotImported> ProductSaleReportNotImporteds { get; set; }
        void SaveSheetInDirectory(string targetPath, ProductSaleReportTypeEnum saleReportTypeEnum);
        void SaveSaleReport(DataTable dataTable, ProductSaleReportTypeEnum saleReportTypeEnum);
        bool IsSaleReportByItem(ProductSaleReportTypeEnum saleReportTypeEnum);
    }
}
