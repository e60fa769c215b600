/*
 * Declares the approval actions for additives. Callers can approve a list of flow lines,
 * disapprove them, or send them back for correction, each under a user name with a text. A base
 * document line can also be sent to approval for a contract type. The three flow actions return
 * DocumentApprovalException<ApprovalFlow> instead of void.
 */
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Exeptions;
using System.Collections.Generic;

namespace ContractOne.Business.Approvals.ApprovalFlowServices
{
    public interface IApprovalFlowAdditiveService
    {
        DocumentApprovalException<ApprovalFlow> Approve(List<ApprovalFlow> lines, string userName, string comment);
        DocumentApprovalException<ApprovalFlow> Disaprove(List<ApprovalFlow> lines, string userName, string message);
        public DocumentApprovalException<ApprovalFlow> Correction(List<ApprovalFlow> lines, string userName, string message);
        void SendDocToApproval(int docBaseId, int lineDoc, string userName, ContractTypeEnum contractType);
    }
}
