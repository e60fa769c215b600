/*
 * Builds an unexecuted TableQuery over the financial report templates of a company database,
 * optionally filtered by document type.
 */
using ContractOne.DI.Sbo.FinancialReportTemplates;
using Obberel.DI;
using Obberel.DI.B1.FinancialTemplates;

namespace ContractOne.DI.Sbo.FinancialReportTemplates
{
    public class FinancialReportTemplateService : IFinancialReportTemplateService
    {
        public const string DOC_TYPE_PROFIT_AND_LOSS = "P";

        public TableQuery GetFinancialReportTemplateTableQuery(string companyDb, string docType)
        {
            // The DocType column is built here as a standalone string field rather than taken from
            // the template's Collumns.
            var withDocType = new TableAdapterField("DocType", "Tipo de Modelo", System.Data.DbType.String);
            var finReportTemplate = new FinancialReportTemplate(companyDb);
            var tableQueryFinBalanceSheet = new TableQuery(finReportTemplate, false);

            // A null or empty docType adds no filter, so every template is returned. Passing
            // DOC_TYPE_PROFIT_AND_LOSS ("P") keeps only rows whose DocType is "P".
            if (!string.IsNullOrEmpty(docType))
                tableQueryFinBalanceSheet.Where.Add(new QueryParam(withDocType, docType));
            
            return tableQueryFinBalanceSheet;
        }
    }
}
