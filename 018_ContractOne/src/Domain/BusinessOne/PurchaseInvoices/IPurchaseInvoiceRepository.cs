/*
 * Declares a purchase invoice builder. It gets the next document number, fills from a
 * PurchaseInvoice, and sets an approval template from comments. Add takes no arguments, so it
 * works from state the instance already holds.
 */
using ContractOne.Domain.DocumentsPurchase;

namespace ContractOne.Domain.BusinessOne.PurchaseInvoices
{
    public interface IPurchaseInvoiceRepository
    {
        int GetNextDocNum();

        void FillDocumentMarketing(PurchaseInvoice invoiceRequest);

        void SetApprovalTemplate(string comments);

        ResultDocument Add();
    }
}
