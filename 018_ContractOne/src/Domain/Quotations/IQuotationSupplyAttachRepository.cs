/*
 * Declares add, remove, update, key lookup and full listing for QuotationSupplyAttach records.
 */
using ContractOne.Domain.Quotations;

namespace ContractOne.Domain.Quotations;
public interface IQuotationSupplyAttachRepository
{
    void Add(QuotationSupplyAttach quotation);

    void Remove(QuotationSupplyAttach quotation);

    void Update(QuotationSupplyAttach quotation);

    QuotationSupplyAttach GetByKey(int Id);

    List<QuotationSupplyAttach> GetAll();
}
