/*
 * Gives access to QuotationSupplier records: a lookup by Id, a list of the suppliers of one
 * quotation, and add, update and remove. Each method forwards to BaseRepository with null as the
 * extra argument. DefineMappingScheme adds no fluent mapping for this entity.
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
    public class QuotationSupplierRepository : BaseRepository<QuotationSupplier>, IQuotationSupplierRepository
    {
        public QuotationSupplierRepository(IConnectionControl connectionControl) : base(connectionControl) { }

        public void Add(QuotationSupplier quotationSupplier)
        {
            this.Add(quotationSupplier, null);
        }

        public QuotationSupplier GetByKey(int Id)
        {
            return this.GetRecordBy(x => x.Id == Id);
        }

        public List<QuotationSupplier> GetByQuotationId(int QuotationId)
        {
            // Returns every supplier row whose QuotationId matches the argument.
            return this.GetListBy(x => x.QuotationId == QuotationId);
        }

        public void Remove(QuotationSupplier quotationSupplier)
        {
            // Remove passes null as the first argument, while Add and Update pass it as the
            // second.
            this.Remove(null, quotationSupplier);
        }

        public void Update(QuotationSupplier quotationSupplier)
        {
            this.Update(quotationSupplier, null);
        }

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {

        }
    }
}
