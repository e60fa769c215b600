/*
 * Approve and Disaprove each take a list of ApprovalFlow lines, a user name and a text. They
 * return a DocumentApprovalException<ApprovalFlow> as a value, so callers must inspect what comes
 * back.
 */
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Exeptions;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace ContractOne.Domain.Business_Approvals.ApprovalFlowServices
{
    public interface IApprovalFlowContractModificationService
    {
        DocumentApprovalException<ApprovalFlow> Approve(List<ApprovalFlow> lines, string userName, string comment);

        DocumentApprovalException<ApprovalFlow> Disaprove(List<ApprovalFlow> lines, string userName, string message);
    }
}
