/*
 * Declares persistence for quotation lines, including retrieval of all lines that belong to one
 * quotation id.
 */
using ContractOne.Domain.Quotations;

namespace ContractOne.Domain.Quotations;

public interface IQuotationLineRepository
{
    void Add(QuotationLine quotationLine);

    void Remove(QuotationLine quotationLine);

    void Update(QuotationLine quotationLine);

    QuotationLine GetByKey(int id);

    List<QuotationLine> GetByQuotationId(int quoationId);
}
