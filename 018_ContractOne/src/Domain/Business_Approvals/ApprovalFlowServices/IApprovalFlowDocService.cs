/*
 * SendDocToApproval takes a base document id, a line, a user name and a contract type. The
 * IApprovalService is passed on each call rather than held by the implementer.
 */
using ContractOne.Domain.Enums;
using ContractOne.Domain.Services.Approvals.Documents;

namespace ContractOne.Domain.Business_Approvals.ApprovalFlowServices
{
    public interface IApprovalFlowDocService
    {
        void SendDocToApproval(int docBaseId, int lineDoc, string userName, ContractTypeEnum contractType, IApprovalService approvalService);

    }
}
