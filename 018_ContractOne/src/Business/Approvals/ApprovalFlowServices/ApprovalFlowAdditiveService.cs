/*
 * Approves, rejects or sends back for correction the approval flows of additive documents. Approve
 * checks every flow's user permission and pending state before anything is written, while
 * rejection and correction check pending state first and permission inside each write. Writes then
 * run per document inside transactions from IConnectionControl. An approval either marks the
 * document line approved through IApprovalAdditiveService, once every flow for that line and place
 * is approved, or moves the next waiting sequence to Pending. Rejection and correction cascade to
 * other sequences, choosing which ones by the approval level's ApproveLowerSequences flag, and
 * every public result is a DocumentApprovalException collecting successes and errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Exeptions;
using Microsoft.Extensions.DependencyInjection;
using ContractOne.Domain.Business_Approvals.ApprovalFlowServices;
using ContractOne.Domain.Services.Approvals.Documents;
using ContractOne.Domain;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Security.Settings;

namespace ContractOne.Business.Approvals.ApprovalFlowServices
{
    public class ApprovalFlowAdditiveService : IApprovalFlowAdditiveService
    {
        /// <summary>
        /// Used to resolve IApprovalAdditiveService at call time in SetApprovalFlowToApprove and
        /// SendDocToApproval, instead of the injected _approvalAdditiveService field.
        /// </summary>
        private readonly IServiceProvider _serviceProvider;
        private readonly IApprovalUserRepository _approvalUserRepository;
        private readonly IApprovalFlowRepository _approvalFlowRepository;
        private readonly IApprovalLevelRepository _approvalLevelRepository;
        private readonly IConnectionControl _connectionControl;
        private readonly ISettingRepository _settingRepository;
        private readonly IApprovalFlowDocService _approvalFlowDocService;
        private readonly IApprovalAdditiveService _approvalAdditiveService;

        public ApprovalFlowAdditiveService(IServiceProvider serviceProvider,
            IApprovalUserRepository approvalUserRepository, IApprovalFlowRepository approvalFlowRepository,
            IApprovalLevelRepository approvalLevelRepository, IConnectionControl connectionControl,
            ISettingRepository settingRepository, IApprovalFlowDocService approvalFlowDocService, IApprovalAdditiveService approvalAdditiveService)
        {
            _serviceProvider = serviceProvider;
            _approvalUserRepository = approvalUserRepository;
            _approvalFlowRepository = approvalFlowRepository;
            _approvalLevelRepository = approvalLevelRepository;
            _connectionControl = connectionControl;
            _settingRepository = settingRepository;
            _approvalFlowDocService = approvalFlowDocService;
            _approvalAdditiveService = approvalAdditiveService;
        }

        
        /// <summary>
        /// Every input flow is checked for permission and pending state before any write, so one
        /// unauthorized or non-pending flow throws before any transaction opens.
        /// </summary>
        public DocumentApprovalException<ApprovalFlow> Approve(List<ApprovalFlow> approvalFlows, string userName, string comment)
        {
            // GroupBy is deferred, so the grouping is only built when enumerated below, after
            // AddLowerSequencesIfNecessary has appended lower-sequence flows, and those appended
            // flows are grouped and approved too.
            var groupByDoc = approvalFlows.GroupBy(c => c.DocId);

            foreach (var approvalFlow in approvalFlows)
            {
                CheckIfHavePermissionToAproveContract(approvalFlow, userName);
                ValidIfIsPending(approvalFlow);
            }

            // Lower-sequence flows appended here do not pass through the permission and pending
            // checks of the loop above.
            AddLowerSequencesIfNecessary(approvalFlows);
            var response = new DocumentApprovalException<ApprovalFlow>();
            foreach (var contractGroup in groupByDoc)
            {
                foreach(var approvalFlow in contractGroup.ToList())
                { 
                    // Each flow is committed in its own transaction inside
                    // SetApprovalFlowToApprove, so a failure on a later flow leaves earlier
                    // approvals committed and rethrows.
                    // The flow is added to Success inside SetApprovalFlowToApprove.
                    response = SetApprovalFlowToApprove(approvalFlow, userName, comment, response, approvalFlows);
                } 
            }

            return response;
        }

        /// <summary>
        /// A missing reason fails here when the AdditiveForceDisapprovalReason setting is on,
        /// before any flow is validated or written.
        /// </summary>
        public DocumentApprovalException<ApprovalFlow> Disaprove(List<ApprovalFlow> approvalFlows, string userName, string comment)
        {
            if (_settingRepository.GetSetting().AdditiveForceDisapprovalReason.IsNullToBool() && string.IsNullOrEmpty(comment))
            {
                throw new Exception(MessageService.Message(MessageSystem.RequiredReproveReason));
            }
            // Only pending state is checked up front; permission is checked per flow inside
            // SetApprovalFlowToDisapprove, so a permission failure rolls back only the current
            // document's transaction.
            approvalFlows.ForEach(flow => ValidIfIsPending(flow));
            var groupByDoc = approvalFlows.GroupBy(c => c.DocId);
            var response = new DocumentApprovalException<ApprovalFlow>();
            foreach (var contractGroup in groupByDoc)
            {
                // One transaction per document: all flows of a DocId are rejected together or not
                // at all.
                using (var connection = _connectionControl.StartTrans())
                {
                    try
                    {
                        foreach (var approvalFlow in contractGroup.ToList())
                        {
                            // Flows at a supply place require a reason even when the global
                            // setting does not force one.
                            if (_approvalFlowRepository.IsSuply(approvalFlow.PlaceEnum))
                            {
                                if (string.IsNullOrEmpty(comment))
                                {
                                    throw new Exception(MessageService.Message(MessageSystem.RequiredReproveReason));
                                }
                            }
                            
                            SetApprovalFlowToDisapprove(approvalFlow, userName, comment);
                            response.Success.Add(approvalFlow);
                        }

                        connection.Complete();
                    }
                    catch (Exception ex)
                    {
                        // The error is recorded against the first flow of the whole input list,
                        // not the failing one. The rethrow stops the remaining document groups,
                        // while groups already completed stay committed.
                        response.AddError(ex, approvalFlows.FirstOrDefault());
                        connection.RollBack();
                        throw;
                    }
                }
            }
            
            return response;
        }


        /// <summary>
        /// Mirrors Disaprove with one transaction per DocId, but the comment is only tested for
        /// presence on supply places and is never passed on or stored.
        /// </summary>
        public DocumentApprovalException<ApprovalFlow> Correction(List<ApprovalFlow> approvalFlows, string userName, string comment)
        {
            approvalFlows.ForEach(flow => ValidIfIsPending(flow));
            var groupByDoc = approvalFlows.GroupBy(c => c.DocId);
            var response = new DocumentApprovalException<ApprovalFlow>();
            foreach (var contractGroup in groupByDoc)
            {
                using (var connection = _connectionControl.StartTrans())
                {
                    try
                    {
                        foreach (var approvalFlow in contractGroup.ToList())
                        {
                            if (_approvalFlowRepository.IsSuply(approvalFlow.PlaceEnum))
                            {
                                if (string.IsNullOrEmpty(comment))
                                {
                                    throw new Exception(MessageService.Message(MessageSystem.CantSendContractToCorrection));
                                }
                                
                            }
                            SetApprovalFlowToCorrection(approvalFlow, userName);
                            response.Success.Add(approvalFlow);
                        }

                        connection.Complete();
                    }
                    catch (Exception ex)
                    {
                        // As in Disaprove, the error is tied to the first input flow and the
                        // rethrow ends processing after rolling back only this document's
                        // transaction.
                        response.AddError(ex, approvalFlows.FirstOrDefault());
                        connection.RollBack();
                        throw;
                    }
                }
            }

            return response;
        }
        
        /// <summary>
        /// Cascade after a rejection or correction. When the flow's level allows approving lower
        /// sequences, the previous pending sequences are rejected; otherwise every flow still
        /// waiting in PengingSeq for the same document, line and place is rejected. The docId,
        /// docLineId and seqId arguments come from the same flow.
        /// </summary>
        private void DisaproveAllNextSequenceIfExists(ApprovalFlow approvalFlow, int docId, int docLineId, int seqId, string userName)
        {
            MessageService.Message(MessageSystem.ReprovedAutomaticalyBySeq, seqId.ToString());
            if (ApproveLowerSequences(approvalFlow.Id))
            {
                var query = _approvalFlowRepository.GetPreviousSequencePending(approvalFlow);
                if (!query.Any())
                {
                    return;
                }
                // Each cascaded flow gets the same status, user and Comments-derived Reason as a
                // direct rejection, and is written individually.
                foreach (var approvalFlowItem in query)
                {
                    SetApprovalFlow(approvalFlowItem, ApprovalFlowStatusEnum.Disaprove, userName);
                    _approvalFlowRepository.Update(approvalFlowItem);
                }
            }
            else
            {
                var query = GetNextSeqFlow(docId, docLineId, approvalFlow.PlaceEnum);
                foreach (var approvalFlowItem in query)
                {
                    SetApprovalFlow(approvalFlowItem, ApprovalFlowStatusEnum.Disaprove, userName);
                    _approvalFlowRepository.Update(approvalFlowItem);
                }
                
            }
        }
        /// <summary>
        /// Order matters: permission is checked before the line status changes, and the message is
        /// applied after SetApprovalFlow because that call overwrites Reason with Comments.
        /// </summary>
        private void SetApprovalFlowToDisapprove(ApprovalFlow approvalFlow, string userName, string message)
        {
            CheckIfHavePermissionToAproveContract(approvalFlow, userName);
            _approvalAdditiveService.SetLineToDisaprove(approvalFlow);
            SetApprovalFlow(approvalFlow, ApprovalFlowStatusEnum.Disaprove, userName);
            // With an empty message the Reason stays as the flow's Comments value.
            if (!string.IsNullOrEmpty(message))
                approvalFlow.Reason = message;
            _approvalFlowRepository.Update(approvalFlow);
            DisaproveAllNextSequenceIfExists(approvalFlow, approvalFlow.DocId, approvalFlow.DocLineId, approvalFlow.SeqId, userName);
        }

        private void SetApprovalFlowToCorrection(ApprovalFlow approvalFlow, string userName)
        {
            CheckIfHavePermissionToAproveContract(approvalFlow, userName);
            _approvalAdditiveService.SetLineToCorrection(approvalFlow);
            SetApprovalFlow(approvalFlow, ApprovalFlowStatusEnum.CorrectionRequest, userName);
            _approvalFlowRepository.Update(approvalFlow);
            // Cascaded rejections are stamped with the user requesting the correction.
            DisaproveAllNextSequenceIfExists(approvalFlow, approvalFlow.DocId, approvalFlow.DocLineId, approvalFlow.SeqId, userName);
        }

        /// <summary>
        /// A null approval user for this flow and name means the user may not judge it; the
        /// exception message carries the DocId.
        /// </summary>
        private void CheckIfHavePermissionToAproveContract(ApprovalFlow approvalFlow, string userName)
        {
            if (_approvalUserRepository.GetApprovalUser(approvalFlow, userName) is null)
            {
                throw new Exception(MessageService.Message(MessageSystem.UserCantJudgeDocument,
                    approvalFlow.DocId.ToString()));
            }
        }

        /// <summary>
        /// The pending test runs on the object returned by GetByFlowId, not on the caller's
        /// instance.
        /// </summary>
        private void ValidIfIsPending(ApprovalFlow approvalFlow)
        {
            if (!_approvalFlowRepository.GetByFlowId(approvalFlow).IsPendingOrPendingSeq())
            {
                throw new Exception(MessageService.Message(MessageSystem.NoPendingFlux, approvalFlow.DocId.ToString()));
            }
        }

        /// <summary>
        /// Whether lower sequences join the approval is decided by the level of the first flow
        /// only; an empty list passes id 0 to the level lookup.
        /// </summary>
        private void AddLowerSequencesIfNecessary(List<ApprovalFlow> approvalFlows)
        {
            List<ApprovalFlow> query = GetPreviousSequencePending(approvalFlows);
            if (query.Any())
            {
                if (ApproveLowerSequences(approvalFlows.FirstOrDefault()?.Id ?? 0))
                {
                    approvalFlows.AddRange(query);
                }
            }
        }

        private List<ApprovalFlow> GetPreviousSequencePending(List<ApprovalFlow> approvalFlows)
        {
            return _approvalFlowRepository.GetPreviousSequencePending(approvalFlows);
            
        }
        /// <summary>
        /// A missing level, where To&lt;ApprovalLevel&gt;() yields null, counts as false.
        /// </summary>
        private bool ApproveLowerSequences(int flowId)
        {
            var approvalLevel = _approvalLevelRepository.GetJoinedWithFlow(flowId).To<ApprovalLevel>();
            return approvalLevel?.ApproveLowerSequences == true;
        }
        
        /// <summary>
        /// The response object passed in is mutated and returned, so Approve keeps accumulating
        /// into a single instance across calls.
        /// </summary>
        private DocumentApprovalException<ApprovalFlow> SetApprovalFlowToApprove(ApprovalFlow approvalFlow,
            string userName,
            string comment,
            DocumentApprovalException<ApprovalFlow> _documentApprovalException, List<ApprovalFlow> approvalFlows)
        {
            // This local shadows the injected field; the service used for quantity and line status
            // is the one resolved here.
            var _approvalAdditiveService = _serviceProvider.GetService<IApprovalAdditiveService>();
            using (var connection = _connectionControl.StartTrans())
            {
                try
                {
                    SetApprovalFlow(approvalFlow, ApprovalFlowStatusEnum.Approve, userName);
                    // Supply places read quantity by the document line id, other places by the
                    // document id.
                    var docid = (_approvalFlowRepository.IsSuply(approvalFlow.PlaceEnum) ? approvalFlow.DocLineId : approvalFlow.DocId);
                    approvalFlow.DocQuantity = _approvalAdditiveService.GetQuanity(docid);
                    _approvalFlowRepository.Update(approvalFlow);

                    // All flows for the document, line and place must be approved. TrueForAll
                    // returns true on an empty list, so no matching flows also marks the line
                    // approved.
                    if (WasSequencesAproved(approvalFlow, approvalFlow.PlaceEnum))
                    {
                        _approvalAdditiveService.SetLineToApproved(approvalFlow);
                    }
                    else if (!_approvalFlowRepository.GetByParams(approvalFlow.DocId, approvalFlow.DocLineId, approvalFlow.PlaceEnum).Any(c => c.SeqId == approvalFlow.SeqId && c.StatusEnum == ApprovalFlowStatusEnum.Pending))
                    {
                        // Reached only when no other flow of the same SeqId is still Pending, so
                        // parallel approvers in one sequence must all approve before the next
                        // sequence opens.
                        PendingNextSequenceIfExists(approvalFlow.DocId, approvalFlow.DocLineId, approvalFlow.SeqId, approvalFlow.PlaceEnum);
                    }
                    connection.Complete();
                    _documentApprovalException.Success.Add(approvalFlow);
                }
                catch (Exception ex)
                {
                    connection.RollBack();
                    _documentApprovalException.AddError(ex, approvalFlows.FirstOrDefault());
                    throw;
                }
                // Only reached on success, since the catch block always rethrows.
                return _documentApprovalException;
            }
        }

        /// <summary>
        /// Reason is copied from the flow's existing Comments; the comment parameter of the public
        /// methods is not stored here.
        /// </summary>
        private void SetApprovalFlow(ApprovalFlow approvalFlow, ApprovalFlowStatusEnum approvalFlowStatusEnum, string userName)
        {
            approvalFlow.UserApproval = userName;
            approvalFlow.StatusEnum = approvalFlowStatusEnum;
            approvalFlow.Reason = approvalFlow.Comments;
        }

        /// <summary>
        /// Matches by document, line and place, across every sequence.
        /// </summary>
        private bool WasSequencesAproved(ApprovalFlow approvalFlow, ApprovalPlaceEnum place)
        {
            var all = _approvalFlowRepository.GetByParams(approvalFlow.DocId, approvalFlow.DocLineId, place);
            return all.TrueForAll(c => c.StatusEnum == ApprovalFlowStatusEnum.Approve);
        }
        
        /// <summary>
        /// Opens only the lowest waiting sequence above the current one. Example: current SeqId 2
        /// with waiting flows at 3, 3 and 5 sets both SeqId 3 flows to Pending and leaves 5
        /// waiting.
        /// </summary>
        private void PendingNextSequenceIfExists(int docId, int docLineId, int seqId, ApprovalPlaceEnum placeEnum)
        {
            var query = GetNextSeqFlow(docId, docLineId, placeEnum).ToList();
            if (!query.Any())
            {
                return;
            }

            var sequences = query.Where(c => c.SeqId > seqId);
            if (!sequences.Any())
            {
                return;
            }
            
            // Every flow sharing the minimum SeqId is activated, not just one.
            var minSeq = sequences.Min(c => c.SeqId);
            foreach (var approvalFlow in query.Where(c => c.SeqId == minSeq))
            {
                approvalFlow.StatusEnum = ApprovalFlowStatusEnum.Pending;
                _approvalFlowRepository.Update(approvalFlow);
            }
        }
        
        /// <summary>
        /// This GetByParams overload takes the place as an int first and filters to flows with
        /// status PengingSeq.
        /// </summary>
        private IEnumerable<ApprovalFlow> GetNextSeqFlow(int docId, int docLineId, ApprovalPlaceEnum placeEnum)
        {
            return _approvalFlowRepository.GetByParams(placeEnum.To<int>(), docId, docLineId, ApprovalFlowStatusEnum.PengingSeq);
        }
        
        /// <summary>
        /// Delegates submission to IApprovalFlowDocService, handing it the additive service
        /// resolved from the provider at call time.
        /// </summary>
        public void SendDocToApproval(int docBaseId, int lineDoc, string userName, ContractTypeEnum contractTypeEnum)
        {
            var _approvalAdditiveService = _serviceProvider.GetService<IApprovalAdditiveService>();
            
            _approvalFlowDocService.SendDocToApproval(docBaseId, lineDoc, userName, contractTypeEnum, _approvalAdditiveService);
        }
        
    }
}
