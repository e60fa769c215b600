/*
 * Gives access to QuotationLineItens records: a lookup by Id, a list by quotation line, and add,
 * update and remove. Every method passes straight through to BaseRepository with null as the extra
 * argument. DefineMappingScheme registers no fluent mapping for this entity.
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
    public class QuotationLineItensRepository : BaseRepository<QuotationLineItens>, IQuotationLineItensRepository
    {
        public QuotationLineItensRepository(IConnectionControl connectionControl) : base(connectionControl) { }

        public void Add(QuotationLineItens quotationLineItens)
        {
            this.Add(quotationLineItens, null);
        }

        public QuotationLineItens GetByKey(int Id)
        {
            return this.GetRecordBy(x => x.Id == Id);
        }

        public List<QuotationLineItens> GetByQuotationLine(int quotationLineId)
        {
            // Returns all item rows that belong to one quotation line.
            return this.GetListBy(x => x.QuotationLineId == quotationLineId);
        }

        public void Remove(QuotationLineItens quotationLineItens)
        {
            // The null is passed as the first argument here, unlike Add and Update, where it is
            // passed last.
            this.Remove(null, quotationLineItens);
        }

        public void Update(QuotationLineItens quotationLineItens)
        {
            this.Update(quotationLineItens, null);
        }

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {

        }
    }
}
