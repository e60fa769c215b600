/*
 * Stores the attachments of a quotation supply. Callers can look one up by Id, fetch them all,
 * list them by supply id, or add, update and remove them. Each method forwards to BaseRepository
 * with null as the extra argument. The fluent mapping gives the entity a prefixed table name and
 * makes Id a database-generated primary key.
 */
using ContractOne.Domain;
using ContractOne.Domain.Helper;
using ContractOne.Domain.Quotations;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Data;
using LinqToDB.Mapping;
using System.Collections.Generic;

namespace ContractOne.Infra.Quotations
{
    public class QuotationSupplyAttachRepository : BaseRepository<QuotationSupplyAttach>, IQuotationSupplyAttachRepository
    {
        public QuotationSupplyAttachRepository(IConnectionControl connectionControl) : base(connectionControl) { }

        public void Add(QuotationSupplyAttach quotationSupplier)
        {
             this.Add(quotationSupplier, null);
        }

        public QuotationSupplyAttach GetByKey(int Id)
        {
            // Returns the single attachment whose Id equals the argument.
            return this.GetRecordBy(x => x.Id == Id);
        }

        /// <summary>
        /// Forwards to the base GetAll with null and returns whatever rows it reads, with no filter
        /// applied here.
        /// </summary>
        public List<QuotationSupplyAttach> GetAll() => GetAll(null);

        public List<QuotationSupplyAttach> GetByQuotationId(int QuotationId)
        {
            // The filter is on the quotation supply id, so every attachment of that quotation is
            // returned.
            return this.GetListBy(x => x.QuotationSupplyId == QuotationId);
        }

        public void Remove(QuotationSupplyAttach quotationSupplier)
        {
             // For Remove the null comes first, the reverse of Add and Update.
             this.Remove(null, quotationSupplier);
        }

        public void Update(QuotationSupplyAttach quotationSupplier)
        {
             this.Update(quotationSupplier, null);
        }

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
            var tableName = AddonHelper.AddonPrefix("QuotationSupplyAttach");

            // Because of HasIdentity, Id is assigned by the database on insert rather than taken
            // from the entity.
            fluentMappingBuilder.Entity<QuotationSupplyAttach>().HasPrimaryKey(x => x.Id).HasTableName(tableName).HasIdentity(x => x.Id);
        }
    }
}
