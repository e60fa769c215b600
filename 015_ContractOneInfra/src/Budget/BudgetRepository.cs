/*
 * Reads one budget row from the OBGT table for an account code and the current calendar year. It
 * builds a raw SQL string from a fixed column list, passes it through ToSQLAnsi, and runs it
 * through the base repository's Get helper. The mapping scheme maps the Budget entity to the same
 * table.
 */
using System;
using ContractOne.Domain;
using ContractOne.Domain.BusinessOne.Budget;
using ContractOne.Domain.Extensions;
using ContractOne.Infra.BancoDeDados;
using LinqToDB;
using LinqToDB.Data;
using LinqToDB.Mapping;
using System.Linq;


namespace ContractOne.Infra.Budget
{
    public class BudgetRepository : BaseRepository<Domain.BusinessOne.Budget.Budget>, IBudgetRepository
    {
        /// <summary>
        /// This column list is spliced into the SELECT, so only these columns are read into the
        /// Budget entity.
        /// </summary>
        private string budgetFields = @"
    [AbsId],
    [AcctCode],
    [BgdCode],
    [DebLTotal],
    [CredLTotal],
    [DebSTotal],
    [CredSTotal],
    [DebRLTotal],
    [CrdRLTotal],
    [DebRSTotal],
    [CrdRSTotal],
    [FtrIDRLSum],
    [FtrIDRSSum],
    [FtrICRLSum],
    [FtrICRSSum],
    [FtrODRLSum],
    [FtrOCRLSum],
    [FtrODRSSum],
    [FtrOCRSSum],
    [FinancYear],
    [Instance],
    [UserSign],
    [FatherCode],
    [SCNCounter]";

        public BudgetRepository(IConnectionControl connectionControl) : base(connectionControl)
        {
        }

        public Domain.BusinessOne.Budget.Budget GetBudgetByAccount(string acctCode)
        {

            // FinancYear is matched against text for the first of January of the machine's current
            // local year, in yyyy-01-01 form.
            var currentYear = $"{DateTime.Now.Year}-01-01";
            var queryString = $@"SELECT 
                    {budgetFields}
                FROM [OBGT] 
                WHERE [OBGT].[AcctCode] = '{acctCode?.Replace("'", "''")}'
                AND [OBGT].[FinancYear] =  '{currentYear}'
                ".ToSQLAnsi();

            // ToList followed by FirstOrDefault returns the first matching row, or null when the
            // account has no budget for the year.
            return Get<Domain.BusinessOne.Budget.Budget>(db => db.Query<Domain.BusinessOne.Budget.Budget>(queryString).ToList().FirstOrDefault());

        }

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
            string tableName = "OBGT";
            fluentMappingBuilder.Entity<Domain.BusinessOne.Budget.Budget>().HasTableName(tableName);
        }

    }
}
