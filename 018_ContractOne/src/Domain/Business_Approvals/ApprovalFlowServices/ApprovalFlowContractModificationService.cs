/*
 * Records approval and rejection decisions on contract-modification approval flows and moves the
 * remaining levels of each document line along. Approve checks permission and pending state for
 * each flow passed in, may append pending flows of earlier sequences, then approves each flow in
 * its own transaction. After each approval the line is either approved outright or the next
 * waiting sequence is made pending. Disaprove validates the flows, then runs one transaction per
 * document that rejects each flow and the line, and rejects the other levels automatically.
 * Failures are recorded in the DocumentApprovalException result, the transaction is rolled back
 * and the exception is rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Services.Approvals.Documents;
using ContractOne.Domain.Security.Settings;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Enums;

namespace ContractOne.Domain.Business_Approvals.ApprovalFlowServices
{
    public class ApprovalFlowContractModificationService : IApprovalFlowContractModificationService
    {
        private readonly IApprovalUserRepository _approvalUserRepository;
        private readonly IApprovalFlowRepository _approvalFlowRepository;
        private readonly IApprovalLevelRepository _approvalLevelRepository;
        /// <summary>
        /// Opens the transactions, and supplies the database server date that is stamped on each
        /// decided flow.
        /// </summary>
        private readonly IConnectionControl _connectionControl;
        private readonly ISettingRepository _settingRepository;
        /// <summary>
        /// Supplies the Place used to filter flows, and sets the contract line's state when its
        /// levels are completed or rejected.
        /// </summary>
        private readonly IApprovalContractModificationService _approvalContractModificationService;
        /// <summary>
        /// Only its GetQuanity is used here, to fill DocQuantity when a flow is approved.
        /// </summary>
        private readonly IApprovalDocumentService _documentRepository;

        public ApprovalFlowContractModificationService(IApprovalUserRepository approvalUserRepository, IApprovalFlowRepository approvalFlowRepository, IApprovalLevelRepository approvalLevelRepository, IConnectionControl connectionControl,
            ISettingRepository settingRepository, IApprovalContractModificationService approvalContractModificationService, IApprovalDocumentService documentRepository)
        {
            _approvalUserRepository = approvalUserRepository;
            _approvalFlowRepository = approvalFlowRepository;
            _approvalLevelRepository = approvalLevelRepository;
            _connectionControl = connectionControl;
            _settingRepository = settingRepository;
            _approvalContractModificationService = approvalContractModificationService;
            _documentRepository = documentRepository;
        }

        /// <exception cref="System.Exception"> 
        /// Exception with System.Exception
        /// </exception>
        public DocumentApprovalException<ApprovalFlow> Approve(List<ApprovalFlow> approvalFlows, string userName, string comment)
        {
            // GroupBy is deferred, so the groups are formed only when the loop below first
            // enumerates them. They therefore include any flows that AddLowerSequencesIfNecessary
            // appends to the same list in between.
            var groupsByDoc = approvalFlows.GroupBy(c => c.DocId);

            // Every caller-supplied flow is checked before any is changed, so a failing check
            // throws before any transaction opens.
            foreach (var approvalFlow in approvalFlows)
            {
                CheckIfHavePermissionToAproveContract(approvalFlow, userName);

                ValidIfIsPending(approvalFlow);
            }
            // May extend approvalFlows in place with pending flows of earlier sequences, which the
            // loop below then approves like the others.
            AddLowerSequencesIfNecessary(approvalFlows);
            var documentApprovalException = new DocumentApprovalException<ApprovalFlow>();
            // Each flow commits in its own transaction. When one fails, the exception is rethrown,
            // the flows approved before it stay committed, and no result is returned.
            foreach (var groupDoc in groupsByDoc)
            {
                foreach (var approvalFlowSelect in groupDoc.ToList())
                {
                    documentApprovalException = SetApprovalFlowToApprove(approvalFlowSelect, userName, comment, documentApprovalException, approvalFlows);
                    // SetApprovalFlowToApprove has already added the reloaded flow to Success.
                }
            }
            
            return documentApprovalException;
        }

        /// <exception cref="System.Exception"> 
        /// Exception with System.Exception
        /// </exception>
        public DocumentApprovalException<ApprovalFlow> Disaprove(List<ApprovalFlow> approvalFlows, string userName, string comment)
        {
            var setting = _settingRepository.GetSetting();

            // Pending state is checked for all flows up front. The permission check happens later,
            // per flow, inside the transaction and against the reloaded record.
            approvalFlows.ForEach(flow =>
            {
                ValidIfIsPending(flow);
            });

            var exceptions = new DocumentApprovalException<ApprovalFlow>();
            var groupsByDoc = approvalFlows.GroupBy(c => c.DocId);
            foreach (var groupDoc in groupsByDoc)
            {
                // One transaction per document: its flow updates, the line rejection and the
                // automatic rejections of other levels commit or roll back together.
                using (var transaction = _connectionControl.StartTrans())
                {
                    try
                    {
                        foreach (var approvalFlowSelect in groupDoc.ToList())
                        {
                            SetApprovalFlowToDisapprove(approvalFlowSelect, userName, comment);
                            exceptions.Success.Add(approvalFlowSelect);

                        }

                        transaction.Complete();
                    }
                    catch (Exception ex)
                    {
                        // The error is recorded against the first flow of the whole input list.
                        // Because the exception is rethrown, the caller gets the exception rather
                        // than this result.
                        exceptions.AddError(ex, approvalFlows.FirstOrDefault());
                        transaction.RollBack();
                        throw;
                    }

                }
            }

            return exceptions;
        }

        private DocumentApprovalException<ApprovalFlow> SetApprovalFlowToApprove(ApprovalFlow approvalFlowSelect, string userName, string comment, DocumentApprovalException<ApprovalFlow> _documentApprovalException, List<ApprovalFlow> approvalFlows)
        {
            using (var transaction = _connectionControl.StartTrans())
            {
                try
                {
                    // The decision is applied to the flow returned by GetByFlowId, and that
                    // returned flow is the one updated and reported as a success.
                    var approvalFlow = _approvalFlowRepository.GetByFlowId(approvalFlowSelect);
                    if (approvalFlow == null)
                    {
                        throw new Exception(MessageService.Message(MessageSystem.DocumentNotFound, approvalFlowSelect.DocId.ToString()));

                    }
                    SetApprovalFlow(approvalFlow, userName, comment, ApprovalFlowStatusEnum.Approve);

                    // Quantity is looked up by line id for the supply places (Quotation,
                    // RequestPurchase) and by document id otherwise. For example, a Quotation flow
                    // with DocLineId 7 passes 7.
                    approvalFlow.DocQuantity = _documentRepository.GetQuanity(IsSuply(approvalFlow.PlaceEnum) ? approvalFlow.DocLineId : approvalFlow.DocId);

                    _approvalFlowRepository.Update(approvalFlow);

                    // When every flow of the document and line is approved the line itself is
                    // approved; otherwise, once its level has no pending flow, the next waiting level becomes pending.
                    if (WasSequencesAproved(approvalFlow.DocId, approvalFlow.DocLineId, _approvalContractModificationService))
                    {
                        _approvalContractModificationService.SetLineToApproved(approvalFlow.DocId, userName);
                    }
                    else if (!_approvalFlowRepository
                        .GetByParams(approvalFlow.DocId, approvalFlow.DocLineId, _approvalContractModificationService.Place)
                        .Any(c => c.SeqId == approvalFlow.SeqId && c.StatusEnum == ApprovalFlowStatusEnum.Pending))
                    {
                        // Reached only when no flow at the approved flow's SeqId is still pending,
                        // so every approver of a level must approve before the next level opens.
                        PendingNextSequenceIfExists(approvalFlow.DocId, approvalFlow.DocLineId, approvalFlow.SeqId, _approvalContractModificationService);
                    }


                    // Success is added only after Complete, so a flow is listed there only if its
                    // transaction reached completion.
                    transaction.Complete();
                    _documentApprovalException.Success.Add(approvalFlow);
                }
                catch (Exception ex)
                {
                    _documentApprovalException.AddError(ex, approvalFlows.FirstOrDefault());
                    transaction.RollBack();
                    throw;
                }


                // Returns the same accumulator that was passed in, so Approve's reassignment keeps
                // a single shared result across all flows.
                return _documentApprovalException;
            }
        }

        /// <summary>
        /// True for the two supply places, whose quantity lookups use the line id instead of the
        /// document id.
        /// </summary>
        public bool IsSuply(ApprovalPlaceEnum approvalPlaceEnum) =>
            approvalPlaceEnum == ApprovalPlaceEnum.Quotation || approvalPlaceEnum == ApprovalPlaceEnum.RequestPurchase;

        /// <exception cref="System.Exception"> 
        /// Exception with System.Exception
        /// </exception>
        private void SetApprovalFlowToDisapprove(ApprovalFlow approvalFlowSelect, string userName, string message)
        {
            var approvalFlow = _approvalFlowRepository.GetByFlowId(approvalFlowSelect);
            if (approvalFlow == null)
            {
                throw new Exception(MessageService.Message(MessageSystem.DocumentNotFound, approvalFlowSelect.DocId.ToString()));

            }
            // Permission is checked on the reloaded flow, so its stored SequenceId decides which
            // approver list applies.
            CheckIfHavePermissionToAproveContract(approvalFlow, userName);

            // The contract line is rejected before the flow is updated, all inside the
            // per-document transaction opened by Disaprove.
            _approvalContractModificationService.SetLineToDisaprove(approvalFlow.DocId, message);

            SetApprovalFlow(approvalFlow, userName, message, ApprovalFlowStatusEnum.Disaprove);

            _approvalFlowRepository.Update(approvalFlow);

            // The rejecting user's name is passed, so automatically rejected levels record that
            // name as their approver.
            DisaproveAllNextSequenceIfExists(approvalFlow, approvalFlow.DocId, approvalFlow.DocLineId, approvalFlow.SeqId, userName);

        }

        /// <summary>
        /// The flow's level decides which other flows are rejected. When it allows approving lower
        /// sequences, the pending flows of earlier sequences are rejected; otherwise every flow
        /// still waiting (PengingSeq) on the same document line is rejected, whatever its SeqId.
        /// The reason records the rejecting sequence; rejecting at seqId 2 formats
        /// ReprovedAutomaticalyBySeq with "2".
        /// </summary>
        private void DisaproveAllNextSequenceIfExists(ApprovalFlow approvalFlow, int docId, int docLineId, int seqId, string userName)
        {
            var msg = MessageService.Message(MessageSystem.ReprovedAutomaticalyBySeq, seqId.ToString());

            if (ApproveLowerSequences(approvalFlow.Id))
            {
                var approvalFlows = _approvalFlowRepository.GetPreviousSequencePending(approvalFlow);

                if (!approvalFlows.Any()) { return; }

                foreach (var flow in approvalFlows)
                {
                    SetApprovalFlow(flow, userName, msg, ApprovalFlowStatusEnum.Disaprove);
                    _approvalFlowRepository.Update(flow);
                }
            }
            else
            {
                foreach (var flow in GetNextSeqFlow(docId, docLineId, _approvalContractModificationService))
                {
                    SetApprovalFlow(flow, userName, msg, ApprovalFlowStatusEnum.Disaprove);
                    _approvalFlowRepository.Update(flow);
                }
            }

        }

        /// <exception cref="System.Exception"> 
        /// Exception with System.Exception
        /// </exception>
        private void CheckIfHavePermissionToAproveContract(ApprovalFlow approvalFlow, string userName)
        {
            // A user may judge the flow when listed as an approver for its SequenceId or when
            // holding an approval code for the ContractModification place. Either one suffices;
            // only when both lookups return null is the exception thrown.
            var approvalUser = _approvalUserRepository.GetByParams(approvalFlow.SequenceId, userName);
            var userApprovalCode = _approvalUserRepository.GetUserApprovalCode(ApprovalPlaceEnum.ContractModification, userName);

            if (approvalUser == null && userApprovalCode == null)
            {
                throw new Exception(MessageService.Message(MessageSystem.UserCantJudgeDocument, approvalFlow.DocId.ToString()));
            }


        }

        /// <exception cref="System.Exception"> 
        /// Exception with System.Exception
        /// </exception>
        private void ValidIfIsPending(ApprovalFlow approvalFlow)
        {
            var approvalExisting = _approvalFlowRepository.GetByFlowId(approvalFlow);

            // A flow that is no longer pending still passes when its level allows approving lower
            // sequences. IsPending is tested first, so the level lookup runs only for flows that
            // are not pending.
            if (!approvalExisting.IsPending() && !ApproveLowerSequences(approvalFlow.Id))
            {
                throw new Exception(MessageService.Message(MessageSystem.NoPendingFlux, approvalFlow.DocId.ToString()));
            }
        }
        /// <summary>
        /// Looks up the level joined to the flow id. When no level is found the null-conditional
        /// yields null and the result is false.
        /// </summary>
        private bool ApproveLowerSequences(int flowId) =>
            _approvalLevelRepository.GetJoinedWithFlow(flowId).To<ApprovalLevel>()?.ApproveLowerSequences ?? false;

        /// <summary>
        /// Only the first flow's level decides whether the earlier pending flows are appended; with
        /// an empty list id 0 is passed. The caller's list is modified in place.
        /// </summary>
        private void AddLowerSequencesIfNecessary(List<ApprovalFlow> approvalFlows)
        {
            var lowerApprovalFlows = this.GetPreviousSequencePending(approvalFlows);

            if (lowerApprovalFlows.Any())
            {
                if (ApproveLowerSequences(approvalFlows.FirstOrDefault()?.Id ?? 0))
                {
                    approvalFlows.AddRange(lowerApprovalFlows);
                }
            }
        }

        private List<ApprovalFlow> GetPreviousSequencePending(List<ApprovalFlow>approvalFlows) => _approvalFlowRepository.GetPreviousSequencePending(approvalFlows);
        /// <summary>
        /// Only sets fields; callers persist the change with Update. The timestamp comes from the
        /// database server rather than the local clock.
        /// </summary>
        private void SetApprovalFlow(ApprovalFlow approvalFlow, string userName, string comment, ApprovalFlowStatusEnum approvalFlowStatusEnum)
        {
            approvalFlow.UserApproval = userName;
            approvalFlow.StatusEnum = approvalFlowStatusEnum;
            approvalFlow.Reason = comment;
            approvalFlow.DateUpdate = _connectionControl.DataConnection().GetServerDate();
        }

        /// <summary>
        /// TrueForAll is true for an empty list, so a line with no flows for this place counts as
        /// fully approved.
        /// </summary>
        private bool WasSequencesAproved(int docId, int docLineId, IApprovalContractModificationService approvalContractModificationService)
            => _approvalFlowRepository.GetByParams(docId, docLineId, approvalContractModificationService.Place).TrueForAll(c => c.StatusEnum == ApprovalFlowStatusEnum.Approve);

        /// <summary>
        /// Waiting flows are narrowed to those above the current seqId, and only the lowest such
        /// sequence is opened. For example, at seqId 1 with waiting flows at 2, 2 and 4, both flows
        /// at 2 become pending and the flow at 4 keeps waiting.
        /// </summary>
        private void PendingNextSequenceIfExists(int docId, int docLineId, int seqId, IApprovalContractModificationService approvalContractModificationService)
        {
            var approvalFlows = GetNextSeqFlow(docId, docLineId, approvalContractModificationService).ToList();
            if (!approvalFlows.Any())
            {
                return;
            }

            var flowsWithAproveggatoinSeq = approvalFlows.Where(c => c.SeqId > seqId);

            if (!flowsWithAproveggatoinSeq.Any()) { return; }

            var minSeq = flowsWithAproveggatoinSeq.Min(c => c.SeqId);
            //verify if has seq that dont increase one seq to approve, for sample can have squence of lv1 and lv3
            foreach (var approvalFlow in approvalFlows.Where(c => c.SeqId == minSeq))
            {
                approvalFlow.StatusEnum = ApprovalFlowStatusEnum.Pending;
                _approvalFlowRepository.Update(approvalFlow);
            }

        }
        /// <summary>
        /// Returns every waiting flow of the place, document and line, regardless of sequence.
        /// PendingNextSequenceIfExists filters these by SeqId, while the rejection path uses them
        /// all.
        /// </summary>
        private IEnumerable<ApprovalFlow> GetNextSeqFlow(int docId, int docLineId, IApprovalContractModificationService approvalContractModificationService)
            => _approvalFlowRepository.GetByParams(approvalContractModificationService.Place.To<int>(), docId, docLineId, ApprovalFlowStatusEnum.PengingSeq);

    }
}
