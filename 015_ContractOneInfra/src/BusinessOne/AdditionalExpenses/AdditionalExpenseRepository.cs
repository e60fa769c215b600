/*
 * Lists additional expense codes and names from the OEXD table. It runs a fixed raw SQL query
 * through the base repository's Get helper and maps the rows onto AdditionalExpense. The fluent
 * mapping maps the entity to the same table.
 */
using ContractOne.Domain;
using ContractOne.Domain.BusinessOne.AdditionalExpenses;
using ContractOne.Infra.BancoDeDados;
using LinqToDB;
using LinqToDB.Data;
using LinqToDB.Mapping;
using System.Collections.Generic;
using System.Linq;
using ContractOne.Domain.Extensions;

namespace ContractOne.Infra.BusinessOne.AdditionalExpenses
{
    public class AdditionalExpenseRepository : BaseRepository<AdditionalExpense>, IAdditionalExpenseRepository
    {
        /// <summary>
        /// The property rebuilds the query text and applies ToSQLAnsi on every access.
        /// </summary>
        private  string _query
        {
            get
            {
                string query = "SELECT [ExpnsCode], [ExpnsName] FROM [OEXD]".ToSQLAnsi();

                return query;
            }
        }
        public AdditionalExpenseRepository(IConnectionControl connectionControl) : base(connectionControl)
        {
        }
        public List<AdditionalExpense> GetAllAdditionalExpense()
        {
            // Only ExpnsCode and ExpnsName are selected, so only those columns come from the
            // database for each row.
            return Get<List<AdditionalExpense>>(db => db.Query<AdditionalExpense>(_query).ToList());
        }
        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {

            string tableName = "OEXD";
            fluentMappingBuilder.Entity<AdditionalExpense>().HasTableName(tableName);
        }
    }
}
