/*
 * Approves and disapproves the approval flows of measurement documents and moves each document
 * line through its approver sequences. Approve and Disaprove check every given flow before writing
 * anything. They then save changes in transactions from IConnectionControl, rolling back and
 * rethrowing on the first failure. Approving a flow either marks its document line approved, once
 * all the line's flows are approved, or opens the next waiting sequence. Disapproving marks the
 * document disapproved and spreads the rejection to other sequences. A level with
 * ApproveLowerSequences lets one judgement also reach earlier sequences that are still pending.
 */
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Security.Settings;
using ContractOne.Domain.Services;
using ContractOne.Domain.Services.Approvals;
using ContractOne.Domain.Services.Approvals.Documents;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Domain.Business_Approvals.ApprovalFlowServices
{
    public class ApprovalFlowMeasurementDocumentService : IApprovalFlowMeasurementDocumentService
    {
        /// <summary>
        /// Supplies the Place used to query flows and updates the document line state. It is also
        /// handed to the shared doc service when a document is sent to approval.
        /// </summary>
        private readonly IApprovalMeasurementDocumentService _approvalMeasurementDocumentService;
        private readonly IApprovalUserRepository _approvalUserRepository;
        private readonly IApprovalFlowRepository _approvalFlowRepository;
        private readonly IApprovalLevelRepository _approvalLevelRepository;
        /// <summary>
        /// StartTrans gives the transaction scope used per flow in Approve and per document in
        /// Disaprove. The code ends each scope with Complete or RollBack.
        /// </summary>
        private readonly IConnectionControl _connectionControl;
        private readonly ISettingRepository _settingRepository;
        private readonly IApprovalFlowDocService _approvalFlowDocService;
        public ApprovalFlowMeasurementDocumentService(
            IApprovalMeasurementDocumentService approvalMeasurementDocumentService,
            IApprovalUserRepository approvalUserRepository,
            IApprovalFlowRepository approvalFlowRepository,
            IApprovalLevelRepository approvalLevelRepository,
            IConnectionControl connectionControl,
            ISettingRepository settingRepository,
            IApprovalFlowDocService approvalFlowDocService)
        {
            _approvalMeasurementDocumentService = approvalMeasurementDocumentService;
            _approvalUserRepository = approvalUserRepository;
            _approvalFlowRepository = approvalFlowRepository;
            _approvalLevelRepository = approvalLevelRepository;
            _connectionControl = connectionControl;
            _settingRepository = settingRepository;
            _approvalFlowDocService = approvalFlowDocService;
        }
        public DocumentApprovalException<ApprovalFlow> Approve(List<ApprovalFlow> approvalFlows, string userName, string comment)
        {
            // Every flow is checked before any write. If the user lacks permission on any flow, or
            // any flow is neither pending nor under a level that approves lower sequences, the
            // call throws and nothing is saved.
            foreach (var flow in approvalFlows)
            {
                CheckIfHavePermissionToAproveContract(flow, userName);
                ValidIfIsPending(flow);
            }

            // GroupBy is deferred, so the groups are built when the foreach below runs. That
            // happens after AddLowerSequencesIfNecessary, so any previous pending flows appended
            // there are included.
            var approvalFlowGroup = approvalFlows.GroupBy(c => c.DocId);
            AddLowerSequencesIfNecessary(approvalFlows);
            DocumentApprovalException<ApprovalFlow> _documentApprovalException = new();
            foreach (var approvalFlowGroupContract in approvalFlowGroup)
            {
                foreach (var approvalFlow in approvalFlowGroupContract.ToList())
                {
                    // Each flow is approved in its own transaction, and the same result object is
                    // threaded through and returned. A flow committed earlier stays approved even
                    // if a later one throws.
                    _documentApprovalException = SetApprovalFlowToApprove(approvalFlow, userName, comment, _documentApprovalException, approvalFlows);
                }
            }
            return _documentApprovalException;
        }

        public DocumentApprovalException<ApprovalFlow> Disaprove(List<ApprovalFlow> approvalFlows, string userName, string comment)
        {
            ISetting _settingMeasurement = _settingRepository.GetSetting();
            var flowGroup = approvalFlows.GroupBy(c => c.DocId);
            // Only the pending state is checked up front. Permission is checked per flow inside
            // the transaction, so a refusal rolls back that document's whole group.
            approvalFlows.ForEach(flow =>
            {
                ValidIfIsPending(flow);
            });

            DocumentApprovalException<ApprovalFlow> _documentApprovalException = new();
            foreach (var flow in flowGroup)
            {
                // One transaction covers all flows of a DocId. If a later document fails,
                // documents finished earlier remain committed.
                using (IConnectionControl connectionControl = _connectionControl.StartTrans())
                {
                    try
                    {
                        foreach (ApprovalFlow approvalFlow in flow.ToList())
                        {
                            SetApprovalFlowToDisapprove(approvalFlow, userName, comment);
                            _documentApprovalException.Success.Add(approvalFlow);
                        }
                        connectionControl.Complete();
                    }
                    catch (Exception ex)
                    {
                        // The error is recorded against the first flow of the whole list, not the
                        // failing one. Because the exception is rethrown, the return below is
                        // reached only when every group succeeds.
                        _documentApprovalException.AddError(ex, approvalFlows.FirstOrDefault());
                        connectionControl.RollBack();
                        throw;
                    }
                }

            }
            return _documentApprovalException;
        }


        private DocumentApprovalException<ApprovalFlow> SetApprovalFlowToApprove(ApprovalFlow approvalFlow, string userName, string comment, DocumentApprovalException<ApprovalFlow> _documentApprovalException, List<ApprovalFlow> approvalFlows)
        {
            using (IConnectionControl connectionControl = _connectionControl.StartTrans())
            {
                try
                {
                    SetApprovalFlow(approvalFlow, userName, comment, ApprovalFlowStatusEnum.Approve);
                    _approvalFlowRepository.Update(approvalFlow);
                    // The document line becomes approved only when every flow of the line is
                    // approved. Otherwise, once its sequence has no pending flow, the next one is opened.
                    if (WasSequencesAproved(approvalFlow.DocId, approvalFlow.DocLineId, _approvalMeasurementDocumentService))
                    {
                        _approvalMeasurementDocumentService.SetLineToApproved(approvalFlow);
                    }
                    else if (!_approvalFlowRepository
                        .GetByParams(approvalFlow.DocId, approvalFlow.DocLineId, _approvalMeasurementDocumentService.Place)
                        .Any(c => c.SeqId == approvalFlow.SeqId && c.StatusEnum == ApprovalFlowStatusEnum.Pending))
                    {
                        PendingNextSequenceIfExists(approvalFlow.DocId, approvalFlow.DocLineId, approvalFlow.SeqId, _approvalMeasurementDocumentService);
                    }
                    connectionControl.Complete();
                    _documentApprovalException.Success.Add(approvalFlow);
                }
                catch (Exception ex)
                {
                    // As in Disaprove, the failure is logged against the list's first flow and
                    // rethrown, which aborts the remaining flows of the Approve call.
                    _documentApprovalException.AddError(ex, approvalFlows.FirstOrDefault());
                    connectionControl.RollBack();
                    throw;
                }
            }
            return _documentApprovalException;
        }

        private void SetApprovalFlowToDisapprove(ApprovalFlow approvalFlow, string userName, string message)
        {
            CheckIfHavePermissionToAproveContract(approvalFlow, userName);
            // The line state is changed by DocId alone before the flow itself is marked. Even one
            // disapproved flow therefore disapproves the document.
            _approvalMeasurementDocumentService.SetLineToDisaprove(approvalFlow.DocId, message);
            SetApprovalFlow(approvalFlow, userName, message, ApprovalFlowStatusEnum.Disaprove);
            _approvalFlowRepository.Update(approvalFlow);
            DisaproveAllNextSequenceIfExists(approvalFlow, approvalFlow.DocId, approvalFlow.DocLineId, approvalFlow.SeqId, userName, _approvalMeasurementDocumentService);
        }


        private void DisaproveAllNextSequenceIfExists(ApprovalFlow approvalFlow, int docId, int docLineId, int seqId, string userName, IApprovalMeasurementDocumentService approvalMeasurementDocumentService)
        {
            // The automatic reason carries the disapproved flow's sequence number and is written
            // on every flow rejected in cascade.
            var message = MessageService.Message(MessageSystem.ReprovedAutomaticalyBySeq, new string[] { seqId.ToString() });
            // The flow's level decides the direction of the cascade. With ApproveLowerSequences
            // set, earlier sequences still pending are rejected. Otherwise the line's flows
            // waiting in PengingSeq status are rejected.
            if (ApproveLowerSequences(approvalFlow.Id))
            {

                var approvalPending = _approvalFlowRepository.GetPreviousSequencePending(approvalFlow);
                if (!approvalPending.Any())
                    return;
                foreach (var pending in approvalPending)
                {
                    SetApprovalFlow(pending, userName, message, ApprovalFlowStatusEnum.Disaprove);
                    _approvalFlowRepository.Update(pending);
                }
            }
            else
            {
                // This takes every waiting flow of the line, not just the next sequence. After a
                // disapproval, no later sequence of the line can open.
                var approvalFlowSeq = GetNextSeqFlow(docId, docLineId, approvalMeasurementDocumentService);

                foreach (var approvval in approvalFlowSeq)
                {
                    SetApprovalFlow(approvval, userName, message, ApprovalFlowStatusEnum.Disaprove);
                    _approvalFlowRepository.Update(approvval);
                }
            }

        }

        private void CheckIfHavePermissionToAproveContract(ApprovalFlow approvalFlow, string userName)
        {
            // Either a user assignment on the flow's sequence or an approval code for the
            // measurement-document place is enough. The check throws only when both lookups return
            // null.
            var userApproval = _approvalUserRepository.GetByParams(approvalFlow.SequenceId, userName);
            var userApprovalCode = _approvalUserRepository.GetUserApprovalCode(ApprovalPlaceEnum.MeasurementDocuments, userName);
            if (userApproval == null && userApprovalCode == null)
                throw new Exception(MessageService.Message(MessageSystem.UserCantJudgeDocument, new string[] { approvalFlow.DocId.ToString() }));
        }
        private void ValidIfIsPending(ApprovalFlow approvalFlow)
        {
            // The flow is reloaded from the repository, so the stored status is tested rather than
            // the in-memory one. A non-pending flow still passes if its level approves lower
            // sequences.
            if (!_approvalFlowRepository.GetByFlowId(approvalFlow).IsPending() && !ApproveLowerSequences(approvalFlow.Id))
                throw new Exception(MessageService.Message(MessageSystem.NoPendingFlux, new string[] { approvalFlow.DocId.ToString() }));
        }

        /// <summary>
        /// A flow with no joined level, or a level that converts to null, counts as false.
        /// </summary>
        private bool ApproveLowerSequences(int flowId) => _approvalLevelRepository.GetJoinedWithFlow(flowId).To<ApprovalLevel>()?.ApproveLowerSequences ?? false;

        private void AddLowerSequencesIfNecessary(List<ApprovalFlow> approvalFlows)
        {
            var approvalFlowsPrevious = GetPreviousSequencePending(approvalFlows);
            if (approvalFlowsPrevious.Any())
            {
                // The first flow's level decides for the whole batch. An empty list uses Id 0, and
                // the earlier sequences are added without passing the permission and pending
                // checks in Approve.
                if (ApproveLowerSequences(approvalFlows.FirstOrDefault()?.Id ?? 0))
                    approvalFlows.AddRange(approvalFlowsPrevious);
            }
        }

        private List<ApprovalFlow> GetPreviousSequencePending(List<ApprovalFlow> approvalFlows)
        {
            var previousSequencePENDINGs = _approvalFlowRepository.GetPreviousSequencePending(approvalFlows);
            return previousSequencePENDINGs;
        }


        private void SetApprovalFlow(ApprovalFlow approvalFlow, string userName, string comment, ApprovalFlowStatusEnum approvalFlowStatusEnum)
        {
            approvalFlow.UserApproval = userName;
            approvalFlow.StatusEnum = approvalFlowStatusEnum;
            approvalFlow.Reason = comment;
        }

        private bool WasSequencesAproved(int docId, int docLineId, IApprovalMeasurementDocumentService approvalMeasurementDocumentService)
        {
            // List TrueForAll returns true on an empty list. A line with no flows at this Place is
            // therefore treated as fully approved.
            return _approvalFlowRepository.GetByParams(docId, docLineId, approvalMeasurementDocumentService.Place)
                .TrueForAll(c => c.StatusEnum == ApprovalFlowStatusEnum.Approve);
        }

        private void PendingNextSequenceIfExists(int docId, int docLineId, int seqId, IApprovalMeasurementDocumentService approvalMeasurementDocumentService)
        {
            // Only waiting flows (PengingSeq) are candidates. Example: with the current SeqId 2
            // and waiting flows at sequences 1, 3, 3 and 4, the flows above 2 are 3, 3 and 4. The
            // minimum is 3, so both sequence-3 flows become Pending, while 1 and 4 keep waiting.
            var approvalFlowSeq = GetNextSeqFlow(docId, docLineId, approvalMeasurementDocumentService).ToList();
            if (!approvalFlowSeq.Any())
                return;

            var approvalFlow = approvalFlowSeq.Where(c => c.SeqId > seqId);
            if (!approvalFlow.Any())
                return;

            int minSeq = approvalFlow.Min(c => c.SeqId);
            var approvalFlowMinSeq = approvalFlowSeq.Where(c => c.SeqId == minSeq);

            foreach (var approvval in approvalFlowMinSeq)
            {
                // Only the status changes here. User and reason stay empty until someone judges
                // the flow.
                approvval.StatusEnum = ApprovalFlowStatusEnum.Pending;
                _approvalFlowRepository.Update(approvval);
            }

        }

        private IEnumerable<ApprovalFlow> GetNextSeqFlow(int docId, int docLineId, IApprovalMeasurementDocumentService approvalMeasurementDocumentService)
            => _approvalFlowRepository.GetByParams(approvalMeasurementDocumentService.Place.To<int>(), docId, docLineId, ApprovalFlowStatusEnum.PengingSeq);

        /// <summary>
        /// Sending is shared with other document types. This service only passes its
        /// measurement-document handler, which fixes the place and line updates used.
        /// </summary>
        public void SendDocToApproval(int docBaseId, int lineDoc, string userName, ContractTypeEnum contractType) =>
            _approvalFlowDocService.SendDocToApproval(docBaseId, lineDoc, userName, contractType, _approvalMeasurementDocumentService);

    }
}
