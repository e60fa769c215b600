/*
 * Builds a TableQuery over one company database's financial report categories, keeping only rows
 * whose TemplateId equals finRepTemplateId. The query is returned without being executed.
 */
using Obberel.DI;
using Obberel.DI.B1.FinancialReportCategories;

namespace ContractOne.DI.Sbo.FinancialReportCategoriesSbo
{
    public class FinancialReportCategoriesService : IFinancialReportCategoriesService
    {
        public TableQuery GetFinancialReportCategoriesTableQuery(string companyDb, int finRepTemplateId)
        {
            var reportCategories = new FinancialReportCategories(companyDb);
            var tableQuery = new TableQuery(reportCategories, false);
            tableQuery.Where.Add(new QueryParam(reportCategories.Collumns[FinancialReportCategories.FieldsName.TemplateId], finRepTemplateId));
            return tableQuery;
        }
    }
}
