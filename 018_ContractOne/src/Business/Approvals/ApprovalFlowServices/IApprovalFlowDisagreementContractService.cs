/*
 * Declares approval actions for disagreement contracts. Callers can approve, disapprove or correct
 * a list of flow lines, each call returning DocumentApprovalException<ApprovalFlow>. They can also
 * approve or disapprove a single document directly by its id, with no flow lines.
 */
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Exeptions;
using System.Collections.Generic;

namespace ContractOne.Business.Approvals.ApprovalFlowServices;
public interface IApprovalFlowDisagreementContractService
{
    DocumentApprovalException<ApprovalFlow> Approve(List<ApprovalFlow> lines, string userName, string comment);
    DocumentApprovalException<ApprovalFlow> Disaprove(List<ApprovalFlow> lines, string userName, string message);
    DocumentApprovalException<ApprovalFlow> Correction(List<ApprovalFlow> lines, string userName, string message);
    void DirectApproval(int docId, string userName, string comments);
    void DirectDisapproval(int docId, string userName, string comment);
}
