/*
 * Return-billing steps on SAP Business One DI API objects: cancel a billing for refund, and copy
 * serial and batch numbers onto a target document.
 */
using SAPbobsCOM;

namespace ContractOne.Domain.Billings.ReturnBillings;

public interface IReturnBillingLegacyOperations
{
    void CancelForRefund(int billingId);
    void AssignSerialAndBatchNumbers(IDocuments targetDocument, Document_Lines originLine);
}
