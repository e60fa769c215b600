/*
 * Gets a draft's approval request by DocEntry and object type, and cancels a request by wddCode.
 */
using SAPbobsCOM;

namespace ContractOne.Domain.Sbo.ApprovalRequests;

public interface IApprovalRequestSboRepository
{
    ApprovalRequestSbo GetByDraft(int draftDocEntry, BoObjectTypes objType);

    void CancelApprovalRequest(ICompany company, int wddCode);
}
