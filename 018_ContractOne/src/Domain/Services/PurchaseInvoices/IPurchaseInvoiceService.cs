/*
 * Adds a purchase invoice on behalf of a user code and returns an int result.
 */
using ContractOne.Domain.BusinessOne.PurchaseInvoices;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.PurchaseInvoices
{
    public interface IPurchaseInvoiceService
    {
        int Add(PurchaseInvoice purchaseInvoice, string currentUserCode);
    }
}
