/*
 * Declares contract approval actions over a list of flow lines: approve, disapprove and
 * correction. Each takes a user name and comment and returns
 * DocumentApprovalException<ApprovalFlow>.
 */
using System.Collections.Generic;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Sbo.Documents;

namespace ContractOne.Business.Approvals.ApprovalFlowServices
{
  public interface IApprovalFlowContractService
  {
    DocumentApprovalException<ApprovalFlow> Approve(List<ApprovalFlow> lines, string userName, string comment);
    DocumentApprovalException<ApprovalFlow> Disaprove(List<ApprovalFlow> lines, string userName, string comment);
    DocumentApprovalException<ApprovalFlow> Correction(List<ApprovalFlow> lines, string userName, string comment);
  }
}
