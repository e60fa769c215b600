/*
 * Declares approve and disapprove actions over down payment approval flow lines, each under a user
 * name and comment and returning DocumentApprovalException<ApprovalFlow>. It also declares a way
 * to send a base document line to approval for a contract type.
 */
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Exeptions;
using System.Collections.Generic;

namespace ContractOne.Business.Approvals.ApprovalFlowServices
{
    public interface IApprovalFlowContractDownPaymentService
    {
        DocumentApprovalException<ApprovalFlow> Approve(List<ApprovalFlow> lines, string userName, string comment);
        DocumentApprovalException<ApprovalFlow> Disaprove(List<ApprovalFlow> lines, string userName, string comment);
        void SendDocToApproval(int docBaseId, int lineDoc, string userName, ContractTypeEnum contractType);
    }
}
