/*
 * Gives access to quotation supplier lines, filtered either by Id or by the pair of quotation and
 * supplier. Each method forwards to BaseRepository with null as the extra argument. The fluent
 * mapping sets a prefixed table name and an identity primary key on Id, and excludes FreeTxt and
 * DocEntry from the table.
 */
using ContractOne.Domain;
using ContractOne.Domain.Helper;
using ContractOne.Domain.Quotations;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Data;
using LinqToDB.Mapping;
using System.Collections.Generic;
using ContractOne.Domain.Extensions;
using System.Linq.Expressions;

namespace ContractOne.Infra.Quotations
{
    public class QuotationSupplierLineRepository : BaseRepository<QuotationSupplierLine>, IQuotationSupplierLineRepository
    {
        public QuotationSupplierLineRepository(IConnectionControl connectionControl) : base(connectionControl) { }

        public void Add(QuotationSupplierLine quotationSupplierLine)
        {
            this.Add(quotationSupplierLine, null);
        }

        public QuotationSupplierLine GetByKey(int id)
        {
            return this.GetRecordBy(x => x.Id == id);
        }

        public List<QuotationSupplierLine> GetBySupplierId(int quotationId, string supplierId)
        {
            // Both conditions must hold: the quotation id must match, and the string supplier id
            // must be equal. A supplier that appears on another quotation is therefore not
            // returned.
            return this.GetListBy(x => x.QuotationId == quotationId && x.QuotationSupplierId == supplierId);
        }

        public void Remove(QuotationSupplierLine quotationSupplierLine)
        {
            // The null goes first for Remove and last for Add and Update.
            this.Remove(null, quotationSupplierLine);
        }

        public void Update(QuotationSupplierLine quotationSupplierLine)
        {
            this.Update(quotationSupplierLine, null);
        }

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
            var tableName = AddonHelper.AddonPrefix("QuotationSupplierLine");

            fluentMappingBuilder.Entity<QuotationSupplierLine>().HasPrimaryKey(x => x.Id).HasTableName(tableName).HasIdentity(x => x.Id)
                .Ignore(x => x.FreeTxt).Ignore(x => x.DocEntry);
        }
    }
}
