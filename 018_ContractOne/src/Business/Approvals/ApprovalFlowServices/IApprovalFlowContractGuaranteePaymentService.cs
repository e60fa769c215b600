/*
 * Declares approve and disapprove actions over guarantee payment approval flow lines, each taking
 * a user name and comment and returning DocumentApprovalException<ApprovalFlow>.
 */
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Exeptions;
using System.Collections.Generic;

namespace ContractOne.Business.Approvals.ApprovalFlowServices
{
    public interface IApprovalFlowContractGuaranteePaymentService
    {
        DocumentApprovalException<ApprovalFlow> Approve(List<ApprovalFlow> lines, string userName, string comment);
        DocumentApprovalException<ApprovalFlow> Disaprove(List<ApprovalFlow> lines, string userName, string comment);
    }
}
