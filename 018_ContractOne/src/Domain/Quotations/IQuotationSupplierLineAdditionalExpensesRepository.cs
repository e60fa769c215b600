/*
 * Declares storage for additional expenses on quotation supplier lines; removal accepts a single
 * expense or a whole list, such as the one GetBySupplierLineId returns.
 */
namespace ContractOne.Domain.Quotations;

public interface IQuotationSupplierLineAdditionalExpensesRepository
{
    List<QuotationSupplierLineAdditionalExpenses> GetBySupplierLineId(int supplierLineId);
    void Add(QuotationSupplierLineAdditionalExpenses quotationSupplierLine);

    void Remove(QuotationSupplierLineAdditionalExpenses quotationSupplierLine);

    void Remove(List<QuotationSupplierLineAdditionalExpenses> expenses);
}
