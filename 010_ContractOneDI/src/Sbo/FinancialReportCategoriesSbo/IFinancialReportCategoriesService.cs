/*
 * Declares a TableQuery of financial report categories for a company database and a template id.
 */
using Obberel.DI;

namespace ContractOne.DI.Sbo.FinancialReportCategoriesSbo
{
    public interface IFinancialReportCategoriesService
    {
        TableQuery GetFinancialReportCategoriesTableQuery(string companyDb, int finRepTemplateId);
    }
}
