/*
 * Declares persistence for quotation supplier lines; the list query needs both the quotation id
 * and the supplier id, and the supplier id is passed as a string.
 */
using ContractOne.Domain.Quotations;

namespace ContractOne.Domain.Quotations;

public interface IQuotationSupplierLineRepository
{
    void Add(QuotationSupplierLine quotationSupplierLine);

    void Remove(QuotationSupplierLine quotationSupplierLine);

    void Update(QuotationSupplierLine quotationSupplierLine);

    QuotationSupplierLine GetByKey(int id);

    List<QuotationSupplierLine> GetBySupplierId(int quotationId, string supplierId);

}
