/*
 * Extends the shared approval contract with line and document status changes driven by an
 * ApprovalFlow, direct approve and disapprove calls keyed by document id and user, and a step that
 * adds additive documents into a contract. Place, GetCompanyId and GetTotalForAprove repeat base
 * signatures, so one public implementation of each serves both interfaces.
 */
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractAdditives;
using ContractOne.Domain.Enums;

namespace ContractOne.Domain.Services.Approvals.Documents
{
    public interface IApprovalAdditiveService : IApprovalService
    {
        ApprovalPlaceEnum Place { get; }
        int GetCompanyId(int companyId);
        decimal GetTotalForAprove(int docBaseId);
        void SetLineToDisaprove(ApprovalFlow approvalFlow);
        void SetLineToApproved(ApprovalFlow approvalFlow);
        void SetLineToCorrection(ApprovalFlow approvalFlow);
        void SetDocToInApproving(ApprovalFlow approvalFlow);
        void SetDocToDisaproved(ApprovalFlow approvalFlow);
        /// <summary>
        /// accountMeasurement is optional. When a call goes through this interface, the default
        /// declared here is the one applied, whatever default an implementing class declares.
        /// </summary>
        void ApproveContractAdditiveDirect(int docBaseId, string userName, string comments, string accountMeasurement = "");
        void DisApproveContractAdditiveDirect(int docBaseId,string userName, string comments, string accountMeasurement = "");
        void AddDocumentsInContract(Contract contract, ContractAdditive contractAdditive);
    }
}
