/*
 * Cancels the approval request tied to a draft document.
 */
using SAPbobsCOM;

namespace ContractOne.Domain.Sbo.ApprovalRequests;

public interface IApprovalRequestSboService
{
    void CancelByDraft(ICompany company, int draftDocEntry, BoObjectTypes objType);
}
