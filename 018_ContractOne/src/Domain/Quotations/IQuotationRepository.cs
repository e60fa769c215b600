/*
 * Declares add, remove, update, key lookup and full listing for quotations.
 */
using ContractOne.Domain.Quotations;

namespace ContractOne.Domain.Quotations;

public interface IQuotationRepository
{
    void Add(Quotation quotation);

    void Remove(Quotation quotation);

    void Update(Quotation quotation);

    Quotation GetByKey(int Id);

    List<Quotation> GetAll();
}
