/*
 * Adds and removes additional-expense entries and lists those of one quotation supplier line by
 * its int id; no update is declared, so an entry can only be added or removed through this
 * interface.
 */
using ContractOne.Domain.Quotations;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.Quotations
{
    public interface IQuotationSupplierLineAdditionalExpensesService
    {
        void Add(QuotationSupplierLineAdditionalExpenses quotationSuplierLineAdditionalExpenses);
        void Remove(QuotationSupplierLineAdditionalExpenses quotationSuplierLineAdditionalExpenses);
        List<QuotationSupplierLineAdditionalExpenses> AdditionalExpenses(int quotationSupplierLineId);
    }
}
