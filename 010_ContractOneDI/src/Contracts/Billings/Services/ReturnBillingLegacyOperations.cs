/*
 * Cancels a stored billing for refund and copies serial and batch numbers from an origin invoice
 * line onto a return document. Both steps are delegated: cancellation to the loaded Billing,
 * number assignment to the shared billing SBO service.
 */
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Billings.Interfaces;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo.BillingSboServices;
using ContractOne.Domain.Billings.ReturnBillings;
using Documents = SAPbobsCOM.Documents;

namespace ContractOne.DI.Contracts.Billings.Services;

public class ReturnBillingLegacyOperations : IReturnBillingLegacyOperations
{
    private readonly IBillingSboService _billingSboService;

    public ReturnBillingLegacyOperations(
        IBillingSboService billingSboService)
    {
        _billingSboService = billingSboService;
    }

    public void CancelForRefund(int billingId)
    {
        var b = DBContractOne.GetByKey<Billing>(billingId);
        b.CancelBilling(false, true);
    }

    public void AssignSerialAndBatchNumbers(SAPbobsCOM.IDocuments targetDocument,
        SAPbobsCOM.Document_Lines originLine)
    {
        // The service methods take the concrete Documents type, so the IDocuments argument is
        // cast; the cast fails if the object does not implement Documents.
        var returnDocument = (Documents)targetDocument;
        _billingSboService.AssignSerialNumbers(returnDocument, originLine);
        _billingSboService.AssignBatchNumbers(returnDocument, originLine);
    }
}
