/*
 * Cancels the approval request tied to a draft document, looking it up through the repository and
 * leaving requests that are not pending untouched.
 */
using ContractOne.Domain.Sbo.ApprovalRequests.Exceptions;
using SAPbobsCOM;

namespace ContractOne.Domain.Sbo.ApprovalRequests
{
    public class ApprovalRequestSboService : IApprovalRequestSboService
    {
        private readonly IApprovalRequestSboRepository _approvalRequestSboRepository;

        public ApprovalRequestSboService(IApprovalRequestSboRepository approvalRequestSboRepository) => this._approvalRequestSboRepository = approvalRequestSboRepository;

        public void CancelByDraft(ICompany company, int draftDocEntry, BoObjectTypes objType)
        {
            // A missing request is an error, raised as ApprovalRequestNotFoundException carrying
            // the draft entry.
            var approvalRequestSbo = this._approvalRequestSboRepository.GetByDraft(draftDocEntry, objType) ?? throw new ApprovalRequestNotFoundException(draftDocEntry);

            // Requests that are not pending are left as they are and the method returns without
            // error.
            if(approvalRequestSbo.IsPending()) this._approvalRequestSboRepository.CancelApprovalRequest(company, approvalRequestSbo.WddCode);
        }
    }
}
