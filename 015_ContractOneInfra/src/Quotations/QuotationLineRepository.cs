/*
 * Gives access to QuotationLine records: a lookup by Id, a list of the lines of one quotation, and
 * add, update and remove. Each call forwards to BaseRepository with null as the extra argument. No
 * fluent mapping is set up in this class.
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
    public class QuotationLineRepository : BaseRepository<QuotationLine>, IQuotationLineRepository
    {
        public QuotationLineRepository(IConnectionControl connectionControl) : base(connectionControl) { }

        public void Add(QuotationLine quotationLine)
        {
            this.Add(quotationLine, null);
        }

        public QuotationLine GetByKey(int id)
        {
            return this.GetRecordBy(x => x.Id == id);
        }

        public List<QuotationLine> GetByQuotationId(int quotationId)
        {
            // Returns every line whose QuotationId matches quotationId.
            return this.GetListBy(x => x.QuotationId == quotationId);
        }

        public void Remove(QuotationLine quotationLine)
        {
            // Remove takes the null first and the entity second, which is the reverse of Add and
            // Update.
            this.Remove(null, quotationLine);
        }

        public void Update(QuotationLine quotationLine)
        {
            this.Update(quotationLine, null);
        }

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {

        }
    }
}
