/*
 * Declares a TableQuery of financial report templates for a company database and a document type
 * string.
 */
using Obberel.DI;

namespace ContractOne.DI.Sbo.FinancialReportTemplates
{
    public interface IFinancialReportTemplateService
    {
        TableQuery GetFinancialReportTemplateTableQuery(string companyDb, string docType);
    }
}
