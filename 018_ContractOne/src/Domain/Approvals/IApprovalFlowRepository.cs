/*
 * Declares the persistence contract for ApprovalFlow records: add, update, remove and list calls,
 * lookups by document, line, place and status, per-area filter lists keyed by status and user
 * name, and matching counts. Status arrives in two forms, as ApprovalFlowStatusEnum on some
 * members and as a raw int status id on others, so callers must match the form each member asks
 * for.
 */
using ContractOne.Domain.Sbo.Documents;
using ContractOne.Domain.Enums;
using System.Collections.Generic;
using System.Linq.Expressions;
using System;
using ContractOne.Domain;

namespace ContractOne.Domain.Approvals
{
    public interface IApprovalFlowRepository
    {
        /// <summary>
        /// The three GetByParams overloads differ in arity and in the type of their last argument,
        /// so overload resolution cannot confuse them; note that the four-argument overload takes
        /// the place id first and the document id second.
        /// </summary>
        List<ApprovalFlow> GetByParams(int docId, int lineId, ApprovalPlaceEnum placeEnum);

        List<ApprovalFlow> GetByParams(int PlaceId, int docId, int lineId, ApprovalFlowStatusEnum statusEnum);

        List<ApprovalFlow> GetByParams(int docId, ApprovalPlaceEnum placeEnum);

        List<ApprovalFlow> GetApprovalBySeqId(ApprovalFlow approvalFlow, List<int> purchaseOrderLinesId);

        ApprovalFlow GetByFlowId(ApprovalFlow approvalFlow);

        void Add(ApprovalFlow approvalFlow);

        void Remove(ApprovalFlow approvalFlow);

        void Update(ApprovalFlow approvalFlow);

        List<ApprovalFlow> getAll();
        List<ApprovalFlowStatus> getAllApprovalFlowStatus();

        /// <summary>
        /// Takes the status as a plain int where GetByParams takes ApprovalFlowStatusEnum, so a
        /// caller holding an enum value must convert it with an explicit cast such as (int)status.
        /// </summary>
        List<ApprovalFlow> GetToCorrected(int placeId, int docId, int lineId, int statusId);

        List<ApprovalFlow> GetPreviousSequencePending(ApprovalFlow approvalFlow);

        List<ApprovalFlow> GetPreviousSequencePending(List<ApprovalFlow> approvalFlows);

        ApprovalFlow GetByDocApprovalPlaceEnum(int docId, ApprovalPlaceEnum placeEnum);

        List<ApprovalFlow> GetFilterToContract(int statusId, string userName, int userId);
        List<ApprovalFlow> GetFilterToAdditives(int statusId, string userName);
        List<ApprovalFlow> GetFilterToRequestPurchase(int statusId);
        List<ApprovalFlow> GetFilterToDisagreementContract(int statusId, string userName);
        List<ApprovalFlow> GetFilterToGuaranteePayment(int statusId, string userName);
        List<ApprovalFlow> GetFilterToMeasurement(int statusId, string userName);
        List<ApprovalFlow> GetFilterToDownPayment(int statusId, string userName);
        /// <summary>
        /// Accepts an expression tree instead of a compiled delegate, so the implementation can
        /// inspect or translate the predicate; a lambda such as f =&gt; true converts to this
        /// parameter type implicitly at the call site.
        /// </summary>
        int CountBy(Expression<Func<ApprovalFlow, bool>> filters);
        int GetContractsCount(ApprovalFlowStatusEnum status, string userName);
        int GetDownPaymentsCount(ApprovalFlowStatusEnum approvalFlowStatusEnum, string userName);
        int GetMeasurementsCount(ApprovalFlowStatusEnum approvalFlowStatusEnum, string userName);
        int GetGuaranteePaymentsCount(ApprovalFlowStatusEnum approvalFlowStatusEnum, string userName);
        int GetContractsAdditivesCount(ApprovalFlowStatusEnum approvalFlowStatusEnum, string userName);
        int GetDisagreementContractsCount(ApprovalFlowStatusEnum approvalFlowStatusEnum, string userName);
        int GetRequestPurchasesCount(int userId);
        int GetDocumentCount(int userId, ApprovalFlowStatusEnum approvalFlowStatusEnum, string userName);
        List<ApprovalFlow> GetFilterToMeasurementDocuments(int statusId, string userName);
        int GetMeasurementDocumentCount(ApprovalFlowStatusEnum status, string userName);
        List<ApprovalFlow> GetFilterToContractModification(int statusId, string userName);
        int GetContractModificationCount(ApprovalFlowStatusEnum status, string userName);     
        bool IsSuply(ApprovalPlaceEnum approvalPlaceEnum);
    }

}
