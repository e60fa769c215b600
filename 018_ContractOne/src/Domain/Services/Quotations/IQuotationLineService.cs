/*
 * Adds, updates and removes single quotation lines, looks one up by key, and lists every line of
 * one quotation by its id.
 */
using ContractOne.Domain.Quotations;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.Quotations
{
    public interface IQuotationLineService
    {
        void Add(QuotationLine quotationLine);
        void Remove(QuotationLine quotationLine);
        void Update(QuotationLine quotationLine);
        QuotationLine GetByKey(int id);
        List<QuotationLine> GetByQuoationId(int quoationId);
    }
}
