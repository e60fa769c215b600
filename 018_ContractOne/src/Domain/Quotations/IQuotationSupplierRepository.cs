/*
 * Declares persistence for suppliers attached to a quotation, with a query that lists the
 * suppliers of one quotation id.
 */
using ContractOne.Domain.Quotations;

namespace ContractOne.Domain.Quotations;

public interface IQuotationSupplierRepository
{
    void Add(QuotationSupplier quotationSupplier);

    void Update(QuotationSupplier quotationSupplier);

    void Remove(QuotationSupplier quotationSupplier);

    QuotationSupplier GetByKey(int Id);

    List<QuotationSupplier> GetByQuotationId(int QuotationId);
}
