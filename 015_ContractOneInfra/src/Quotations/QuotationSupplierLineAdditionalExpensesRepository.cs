/*
 * Stores the additional expenses attached to a quotation supplier line. Callers can list the
 * expenses of one supplier line, add a single expense, or remove one expense or a whole list.
 * Every call forwards to BaseRepository with null as the extra argument. The fluent mapping gives
 * the entity a prefixed table name and makes Id a database-generated primary key.
 */
using ContractOne.Domain;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Helper;
using ContractOne.Domain.Quotations;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Data;
using LinqToDB.Mapping;
using System.Collections.Generic;

namespace ContractOne.Infra.Quotations
{
    public class QuotationSupplierLineAdditionalExpensesRepository : BaseRepository<QuotationSupplierLineAdditionalExpenses>, IQuotationSupplierLineAdditionalExpensesRepository
    {
        public QuotationSupplierLineAdditionalExpensesRepository(IConnectionControl connectionControl) : base(connectionControl) { }

        public List<QuotationSupplierLineAdditionalExpenses> GetBySupplierLineId(int supplierLineId)
        {
            // Returns all expenses whose QuotationSupplierLineId equals supplierLineId.
            return this.GetListBy(x => x.QuotationSupplierLineId == supplierLineId);
        }

        public void Add(QuotationSupplierLineAdditionalExpenses quotationSupplierLineAdditionalExpenses)
        {
            this.Add(quotationSupplierLineAdditionalExpenses, null);
        }

        public void Remove(QuotationSupplierLineAdditionalExpenses quotationSupplierLineAdditionalExpenses)
        {
            this.Remove(null, quotationSupplierLineAdditionalExpenses);
        }

        public void Remove(List<QuotationSupplierLineAdditionalExpenses> expenses)
        {
            // The whole list is turned into an array and removed in a single base call. A null
            // list throws at ToArray before the base is reached.
            this.Remove(null, expenses.ToArray());
        }

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
            var tableName = AddonHelper.AddonPrefix("QuotationSupplierLineAdditionalExpenses");

            // With HasIdentity, Id is generated by the database rather than taken from the entity
            // on insert.
            fluentMappingBuilder.Entity<QuotationSupplierLineAdditionalExpenses>().HasPrimaryKey(x => x.Id).HasTableName(tableName).HasIdentity(x => x.Id);
        }
    }
}
