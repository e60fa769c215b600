/*
 * Declares the sale report service. Reports are queried or generated from a
 * ProductSaleReportFilter. A single report is fetched by contract and date together with either a
 * document entry and source or a revenue type, and existence is checked by those same keys. Status
 * changes come as overloads over lists, single ids or measurement-line links. Persistence offers
 * Save, Add, Update and Remove for a whole list, beside single-report variants.
 */
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Measurements;
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Undertakings.Products.ProductSaleReports.Services
{
    public interface IProductSaleReportService
    {
        List<BillingCalculationSaleReport> GetSaleReportsFieldValueBy(ProductSaleReportFilter filter);
        List<ProductSaleReport> GetSaleReportsBy(ProductSaleReportFilter filter);
        List<ProductSaleReport> GenerateProdSaleReports(ProductSaleReportFilter filter, ProductSaleReportTypeEnum saleReportTypeEnum);
        ProductSaleReport GetSaleReport(int contractId, int docEntryId, DateTime date, ProductSaleReportSourceEnum source);
        /// <summary>
        /// contractLineId defaults to 0 here and in every other member below that takes it, so
        /// callers that omit it pass 0.
        /// </summary>
        ProductSaleReport GetSaleReport(int contractId, DateTime date, int revenueTypeId, int contractLineId = 0);
        TableQuery GetContractLineQuery(int contractId);
        List<ProductRevenueType> GetRevenueTypesByContractId(int contractId, int contractLineId = 0);
        bool ExistSaleReport(int contractId, DateTime date, int revenueTypeId, int contractLineId = 0);
        /// <summary>
        /// This overload adds a leading id to the keys of the overload above.
        /// </summary>
        bool ExistSaleReport(int id, int contractId, DateTime date, int revenueTypeId, int contractLineId = 0);
        bool IsStatus(int id, ProductSaleReportStatusEnum status);
        bool ExistSaleReportByRevenueType(int revenueTypeId);
        bool ExistRevenueTypeInContract(int contractId, int revenueTypeId, int contractLineId = 0);
        void Reactive(List<ProductSaleReport> saleReports);
        void Reactive(int saleReportId);
        void Close(List<ProductSaleReport> saleReports);
        void Close(int saleReportId);
        /// <summary>
        /// These two Close overloads take measurement-line sale report links, either as a list or
        /// as a single link.
        /// </summary>
        void Close(List<MeasurementLineSaleReport> msrLineSaleReports);
        void Close(MeasurementLineSaleReport msrLineSaleReports);
        /// <summary>
        /// Provisione works either from a whole MeasurementLine or from one report id together with
        /// a MeasurementLine.
        /// </summary>
        void Provisione(MeasurementLine measurementLine);
        void Provisione(int saleReportId, MeasurementLine measurementLine);
        void ValidSaleReport(ProductSaleReportFilter filter, ProductSaleReportTypeEnum saleReportTypeEnum);
        void Save(IList<ProductSaleReport> saleReports);
        void Add(IList<ProductSaleReport> saleReports);
        void AddSaleReport(ProductSaleReport saleReport);
        void Update(IList<ProductSaleReport> saleReports);
        void UpdateSaleReport(ProductSaleReport saleReport);
        void Remove(IList<ProductSaleReport> saleReports);
        void Remove(ProductSaleReport saleReport);
    }
}
