/*
 * Declares the approval-flow service. Approve, Disaprove and Correction each take an ApproveModel.
 * AddFlow takes an approval level, a purchase document line, a status, a reason and the approving
 * user's name. The other members return ApprovalFlow rows, a flow history, or counts for the
 * different document kinds.
 */
using ContractOne.Domain.Approvals.ApprovalFlowModels;
using ContractOne.Domain.DocumentsPurchase;
using ContractOne.Domain.Enums;
using ContractOne.Web.Models.Approvals;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace ContractOne.Domain.Approvals
{
    public interface IApprovalFlowService
    {
        void Approve(ApproveModel approvalModel);
        void Disaprove(ApproveModel approvalModel);
        void Correction(ApproveModel approvalModel);
        void AddFlow(ApprovalLevel approvalLevel, DocumentPurchaseLine documentPurchaseLine, ApprovalFlowStatusEnum approvalFlowStatusEnum, string reason, string userApproval);
        List<ApprovalFlow> GetAll();
        /// <summary>
        /// Returns a single ApprovalFlow for a document id and place, not a list.
        /// </summary>
        ApprovalFlow GetByDocApprovalPlaceEnum(int docId, ApprovalPlaceEnum placeId);
        List<ApprovalFlow> GetAllApprovalFlow(ApprovalFlowStatusEnum statusId, ApprovalPlaceEnum placeId, int userId, string userName);
        /// <summary>
        /// The predicate is an Expression rather than a plain Func, so it stays an expression tree
        /// that a LINQ provider can translate instead of running as compiled code.
        /// </summary>
        int CountBy(Expression<Func<ApprovalFlow, bool>> filters);
        /// <summary>
        /// Most counters take a status and a user name. GetRequestPurchasesCount takes only a user
        /// id, and GetDocumentCount takes both an id and a name.
        /// </summary>
        int GetContractsCount(ApprovalFlowStatusEnum statusId, string userName);
        int GetDownPaymentsCount(ApprovalFlowStatusEnum pending, string userName);
        int GetMeasurementsCount(ApprovalFlowStatusEnum pengingSeq, string userName);
        int GetMeasurementsDocumentsCount(ApprovalFlowStatusEnum approvalFlowStatusEnum, string userName);
        int GetGuaranteePaymentsCount(ApprovalFlowStatusEnum pending, string userName);
        int GetContractsAdditivesCount(ApprovalFlowStatusEnum pending, string userName);
        int GetDisagreementContractsCount(ApprovalFlowStatusEnum pending, string userName);
        int GetRequestPurchasesCount(int userId);
        int GetContractModificationCount(ApprovalFlowStatusEnum approvalFlowStatusEnum, string userName);
        int GetDocumentCount(int userId, ApprovalFlowStatusEnum approvalFlowStatusEnum, string userName);
        List<ApprovalFlow> GetapprovalFlowHistory(int docId, ApprovalPlaceEnum placeEnum);
    }
}
