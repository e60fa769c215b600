/*
 * Approve and Disaprove take a list of ApprovalFlow lines, a user name and a text, and return a
 * DocumentApprovalException<ApprovalFlow>. SendDocToApproval matches the doc service's signature
 * but without the IApprovalService parameter.
 */
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Exeptions;
using System.Collections.Generic;

namespace ContractOne.Domain.Business_Approvals.ApprovalFlowServices
{
    public interface IApprovalFlowMeasurementDocumentService
    {
        DocumentApprovalException<ApprovalFlow> Approve(List<ApprovalFlow> lines, string userName, string comment);

        DocumentApprovalException<ApprovalFlow> Disaprove(List<ApprovalFlow> lines, string userName, string message);

        void SendDocToApproval(int docBaseId, int lineDoc, string userName, ContractTypeEnum contractType);
    }
}
