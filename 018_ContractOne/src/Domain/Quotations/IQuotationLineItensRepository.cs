/*
 * Declares persistence for QuotationLineItens records, with a query that returns the items under
 * one quotation line.
 */
namespace ContractOne.Domain.Quotations;

public interface IQuotationLineItensRepository
{
    void Add(QuotationLineItens quotationLineItens);

    void Remove(QuotationLineItens quotationLineItens);

    void Update(QuotationLineItens quotationLineItens);

    QuotationLineItens GetByKey(int Id);

    List<QuotationLineItens> GetByQuotationLine(int quotationLineId);

}
