/*
 * Queries and maintains approval flow rows, each tying a document and line at a place and sequence
 * step to a status. Simple lookups filter by document, line, place and status. Most per-place list
 * and count methods go through the private GetFilterBy, which keeps the flows at a place whose
 * level has the given user among its approvers. GetPreviousSequencePending finds earlier steps of
 * the same line that are still open, and its list overload merges the results for several flows.
 * No fluent mapping is added, because the flow entity is mapped by its attributes.
 */
using ContractOne.Domain;
using ContractOne.Domain.Approvals;
using ContractOne.Infra.BancoDeDados;
using LinqToDB;
using LinqToDB.Mapping;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace ContractOne.Infra.DomainApprovals
{
    /// <summary>
    /// The approval flows of the domain layer (ContractOne.Domain.Approvals.ApprovalFlow, mapped by its attributes):
    /// one row a document (line) and approval level. A user's approvals at a place are the flows whose level
    /// (SequenceId) lists the user among its approvers (IV_C1_ApprovalPatternSeqUser), as the add-on's approval
    /// lists join them.
    /// </summary>
    public class ApprovalFlowRepository : BaseRepository<ApprovalFlow>, IApprovalFlowRepository
    {
        public ApprovalFlowRepository(IConnectionControl connectionControl) : base(connectionControl)
        {
        }

        public List<ApprovalFlow> GetByParams(int docId, int lineId, ApprovalPlaceEnum placeEnum)
        {
            // The enum is cast to its int value before the lambda, so the query compares the
            // PlaceId column with a plain number.
            var placeId = (int)placeEnum;
            return GetListBy(x => x.DocId == docId && x.DocLineId == lineId && x.PlaceId == placeId);
        }

        /// <summary>
        /// This overload takes the place as a raw id and also filters by status. Its parameter
        /// order, with the place first, differs from the other overloads.
        /// </summary>
        public List<ApprovalFlow> GetByParams(int PlaceId, int docId, int lineId, ApprovalFlowStatusEnum statusEnum)
        {
            var statusId = (int)statusEnum;
            return GetListBy(x => x.PlaceId == PlaceId && x.DocId == docId && x.DocLineId == lineId && x.StatusId == statusId);
        }

        /// <summary>
        /// Without a line id, the flows of every line of the document at that place are returned.
        /// </summary>
        public List<ApprovalFlow> GetByParams(int docId, ApprovalPlaceEnum placeEnum)
        {
            var placeId = (int)placeEnum;
            return GetListBy(x => x.DocId == docId && x.PlaceId == placeId);
        }

        /// <summary>
        /// The flows of the same document, place and sequence on the given lines.
        /// </summary>
        public List<ApprovalFlow> GetApprovalBySeqId(ApprovalFlow approvalFlow, List<int> purchaseOrderLinesId)
            => GetListBy(x => x.PlaceId == approvalFlow.PlaceId && x.DocId == approvalFlow.DocId && x.SeqId == approvalFlow.SeqId
                              && purchaseOrderLinesId.Contains(x.DocLineId));

        /// <summary>
        /// Only the Id of the given flow is used. Its other fields play no part, and the stored row
        /// is read back.
        /// </summary>
        public ApprovalFlow GetByFlowId(ApprovalFlow approvalFlow) => GetRecordBy(x => x.Id == approvalFlow.Id);

        public void Add(ApprovalFlow approvalFlow) => Add(approvalFlow, null);

        public void Remove(ApprovalFlow approvalFlow) => Remove(null, approvalFlow);

        public void Update(ApprovalFlow approvalFlow) => Update(approvalFlow, null);

        public List<ApprovalFlow> getAll() => GetAll(null);

        /// <summary>
        /// This reads the whole status lookup table, not flows.
        /// </summary>
        public List<ApprovalFlowStatus> getAllApprovalFlowStatus() => Get(db => GetTable<ApprovalFlowStatus>(db).ToList());

        /// <summary>
        /// Filters exactly as the status overload of GetByParams does, but takes the status as an
        /// int.
        /// </summary>
        public List<ApprovalFlow> GetToCorrected(int placeId, int docId, int lineId, int statusId)
            => GetListBy(x => x.PlaceId == placeId && x.DocId == docId && x.DocLineId == lineId && x.StatusId == statusId);

        /// <summary>
        /// The flows of lower sequences of the same document line and place that are still undecided (pending, or
        /// pending a lower sequence).
        /// </summary>
        public List<ApprovalFlow> GetPreviousSequencePending(ApprovalFlow approvalFlow)
            => GetListBy(x => x.PlaceId == approvalFlow.PlaceId && x.DocId == approvalFlow.DocId && x.DocLineId == approvalFlow.DocLineId
                              && x.SeqId < approvalFlow.SeqId
                              && (x.StatusId == (int)ApprovalFlowStatusEnum.Pending || x.StatusId == (int)ApprovalFlowStatusEnum.PengingSeq));

        /// <summary>
        /// Runs one query per given flow, then drops duplicates by Id and keeps the first one seen.
        /// For flows at SeqId 2 and 3 on the same line, the still-pending SeqId 1 row is found by
        /// both queries but appears once.
        /// </summary>
        public List<ApprovalFlow> GetPreviousSequencePending(List<ApprovalFlow> approvalFlows)
            => approvalFlows.SelectMany(GetPreviousSequencePending).GroupBy(x => x.Id).Select(x => x.First()).ToList();

        /// <summary>
        /// There is no line or status filter, so on a document with several lines any of its flow
        /// rows at the place can match.
        /// </summary>
        public ApprovalFlow GetByDocApprovalPlaceEnum(int docId, ApprovalPlaceEnum placeEnum)
        {
            var placeId = (int)placeEnum;
            return GetRecordBy(x => x.DocId == docId && x.PlaceId == placeId);
        }

        public List<ApprovalFlow> GetFilterToContract(int statusId, string userName, int userId)
            => GetFilterBy(ApprovalPlaceEnum.Contract, statusId, userName);

        public List<ApprovalFlow> GetFilterToAdditives(int statusId, string userName)
            => GetFilterBy(ApprovalPlaceEnum.ContractAdditive, statusId, userName);

        /// <summary>
        /// The purchase-request flows in the given status (the approval lists filter purchase requests by nothing else).
        /// </summary>
        public List<ApprovalFlow> GetFilterToRequestPurchase(int statusId)
        {
            // Unlike the other place filters, this one does not check the approvers, so every
            // caller gets the same list.
            var placeId = (int)ApprovalPlaceEnum.RequestPurchase;
            return GetListBy(x => x.PlaceId == placeId && x.StatusId == statusId);
        }

        public List<ApprovalFlow> GetFilterToDisagreementContract(int statusId, string userName)
            => GetFilterBy(ApprovalPlaceEnum.DisagreementContract, statusId, userName);

        public List<ApprovalFlow> GetFilterToGuaranteePayment(int statusId, string userName)
            => GetFilterBy(ApprovalPlaceEnum.GuaranteePayment, statusId, userName);

        public List<ApprovalFlow> GetFilterToMeasurement(int statusId, string userName)
            => GetFilterBy(ApprovalPlaceEnum.Measurement, statusId, userName);

        public List<ApprovalFlow> GetFilterToDownPayment(int statusId, string userName)
            => GetFilterBy(ApprovalPlaceEnum.DownPayment, statusId, userName);

        public List<ApprovalFlow> GetFilterToMeasurementDocuments(int statusId, string userName)
            => GetFilterBy(ApprovalPlaceEnum.MeasurementDocuments, statusId, userName);

        public List<ApprovalFlow> GetFilterToContractModification(int statusId, string userName)
            => GetFilterBy(ApprovalPlaceEnum.ContractModification, statusId, userName);

        /// <summary>
        /// The filter runs as a count in the database; no rows are loaded.
        /// </summary>
        public int CountBy(Expression<Func<ApprovalFlow, bool>> filters) => GetWithTable(table => table.Count(filters));

        /// <summary>
        /// This count and those below load the user's matching flows through GetFilterBy and take
        /// the list's Count. They do not count in the database the way CountBy does.
        /// </summary>
        public int GetContractsCount(ApprovalFlowStatusEnum status, string userName)
            => GetFilterBy(ApprovalPlaceEnum.Contract, (int)status, userName).Count;

        public int GetDownPaymentsCount(ApprovalFlowStatusEnum approvalFlowStatusEnum, string userName)
            => GetFilterBy(ApprovalPlaceEnum.DownPayment, (int)approvalFlowStatusEnum, userName).Count;

        public int GetMeasurementsCount(ApprovalFlowStatusEnum approvalFlowStatusEnum, string userName)
            => GetFilterBy(ApprovalPlaceEnum.Measurement, (int)approvalFlowStatusEnum, userName).Count;

        public int GetGuaranteePaymentsCount(ApprovalFlowStatusEnum approvalFlowStatusEnum, string userName)
            => GetFilterBy(ApprovalPlaceEnum.GuaranteePayment, (int)approvalFlowStatusEnum, userName).Count;

        public int GetContractsAdditivesCount(ApprovalFlowStatusEnum approvalFlowStatusEnum, string userName)
            => GetFilterBy(ApprovalPlaceEnum.ContractAdditive, (int)approvalFlowStatusEnum, userName).Count;

        public int GetDisagreementContractsCount(ApprovalFlowStatusEnum approvalFlowStatusEnum, string userName)
            => GetFilterBy(ApprovalPlaceEnum.DisagreementContract, (int)approvalFlowStatusEnum, userName).Count;

        /// <summary>
        /// The pending purchase-request flows.
        /// </summary>
        public int GetRequestPurchasesCount(int userId)
            => GetFilterToRequestPurchase((int)ApprovalFlowStatusEnum.Pending).Count;

        /// <summary>
        /// The user's flows of the purchasing documents (purchase requests and quotations, the places the other counts
        /// leave out) in the given status.
        /// </summary>
        public int GetDocumentCount(int userId, ApprovalFlowStatusEnum approvalFlowStatusEnum, string userName)
            => GetFilterBy(ApprovalPlaceEnum.RequestPurchase, (int)approvalFlowStatusEnum, userName).Count
               + GetFilterBy(ApprovalPlaceEnum.Quotation, (int)approvalFlowStatusEnum, userName).Count;

        /// <summary>
        /// Uses the same approver filter as GetFilterToMeasurementDocuments, so this count equals
        /// the length of that list for the same status and user.
        /// </summary>
        public int GetMeasurementDocumentCount(ApprovalFlowStatusEnum status, string userName)
            => GetFilterBy(ApprovalPlaceEnum.MeasurementDocuments, (int)status, userName).Count;

        public int GetContractModificationCount(ApprovalFlowStatusEnum status, string userName)
            => GetFilterBy(ApprovalPlaceEnum.ContractModification, (int)status, userName).Count;

        /// <summary>
        /// Quotations and purchase requests are the supply places, approved line by line.
        /// </summary>
        public bool IsSuply(ApprovalPlaceEnum approvalPlaceEnum)
            => approvalPlaceEnum == ApprovalPlaceEnum.Quotation || approvalPlaceEnum == ApprovalPlaceEnum.RequestPurchase;

        /// <summary>
        /// The flows at a place whose level lists the user among its approvers, in the given status (0: any), newest
        /// document first.
        /// </summary>
        private List<ApprovalFlow> GetFilterBy(ApprovalPlaceEnum placeEnum, int statusId, string userName)
        {
            // The place enum becomes an int before the query is built, so the comparison is
            // against the stored PlaceId value.
            var placeId = (int)placeEnum;
            return Get(db =>
            {
                // Both tables are taken from the same db context, so the approver check below
                // becomes a subquery of one SQL statement.
                var flows = GetTable<ApprovalFlow>(db);
                var approvers = GetTable<ApprovalUser>(db);
                // The approver test is an Any subquery on SequenceId and UserName, so a flow comes
                // back once even if the user is listed several times on its level. A statusId of 0
                // drops the status test: for a user on level 7, every flow at the place with
                // SequenceId 7 is returned, highest DocId first.
                return (from flow in flows
                        where flow.PlaceId == placeId && (statusId == 0 || flow.StatusId == statusId)
                              && approvers.Any(approver => approver.SequenceId == flow.SequenceId && approver.UserName == userName)
                        orderby flow.DocId descending
                        select flow).ToList();
            });
        }

        /// <summary>
        /// No fluent mapping is added; the flow entity relies on its own attribute mapping.
        /// </summary>
        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
        }
    }
}
