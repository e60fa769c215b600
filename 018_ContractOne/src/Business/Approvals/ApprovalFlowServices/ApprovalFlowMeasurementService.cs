/*
 * Approves, disapproves or sends back for correction a batch of approval flows, and updates the
 * matching document lines through the injected IApprovalMeasurementService, whose Place selects
 * the flows and the supply-specific rules. Approve checks permission and pending status first, may
 * add pending flows of lower sequences, and then commits each flow in its own transaction. A
 * flow's document line is approved once every flow of that line is approved; otherwise, when its
 * own sequence has nothing pending, the next waiting sequence becomes pending. Disaprove and
 * Correction commit one transaction per document, update the line, and disapprove other sequences
 * in cascade. Handled flows gather in the returned Success list; a failure rolls back and is
 * rethrown.
 */
using ContractOne.Domain;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Approvals.ApprovalFlowModels;
using ContractOne.Domain.DocumentsPurchase;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Security.Settings;
using ContractOne.Domain.Business_Approvals.ApprovalFlowServices;
using ContractOne.Domain.Services.Approvals.Documents;
using System;
using System.Collections.Generic;
using System.Linq;
using IConnectionControl = ContractOne.Domain.IConnectionControl;

namespace ContractOne.Business.Approvals.ApprovalFlowServices
{
    public class ApprovalFlowMeasurementService : IApprovalFlowMeasurementService
    {

        /// <summary>
        /// Updates the document lines and also supplies the Place that chooses which flows are read
        /// and whether the supply rules apply.
        /// </summary>
        private readonly IApprovalMeasurementService _approvalMeasurementService;
        private readonly IApprovalUserRepository _approvalUserRepository;
        private readonly IApprovalFlowRepository _approvalFlowRepository;
        private readonly IApprovalLevelRepository _approvalLevelRepository;
        private readonly IApprovalPatternRepository _approvalPatternRepository;
        private readonly IApprovalRangeRepository _approvalRangeRepository;
        private readonly IConnectionControl _connectionControl;
        private readonly ISettingRepository _settingRepository;
        private readonly IApprovalFlowDocService _approvalFlowDocService;

        public ApprovalFlowMeasurementService(IApprovalMeasurementService approvalMeasurementService,
            IApprovalUserRepository approvalUserRepository,
            IApprovalFlowRepository approvalFlowRepository,
            IApprovalLevelRepository approvalLevelRepository,
            IApprovalPatternRepository approvalPatternRepository,
            IApprovalRangeRepository approvalRangeRepository,
            IConnectionControl connectionControl,
            ISettingRepository settingRepository,
            IApprovalFlowDocService approvalFlowDocService)
        {
            _approvalMeasurementService = approvalMeasurementService;
            _approvalUserRepository = approvalUserRepository;
            _approvalFlowRepository = approvalFlowRepository;
            _approvalLevelRepository = approvalLevelRepository;
            _approvalPatternRepository = approvalPatternRepository;
            _approvalRangeRepository = approvalRangeRepository;
            _connectionControl = connectionControl;
            _settingRepository = settingRepository;
            _approvalFlowDocService = approvalFlowDocService;
        }

        public DocumentApprovalException<ApprovalFlow> Approve(List<ApprovalFlow> approvalFlows, string userName, string comment)
        {
            // GroupBy is deferred, so the grouping is built at the foreach below and also takes in
            // flows that AddLowerSequencesIfNecessary appends to the list.
            var approvalFlowGroup = approvalFlows.GroupBy(c => c.DocId);

            foreach (var c in approvalFlows)
            {
                // These checks run before any write, so one flow that fails them throws before
                // anything is saved; they cover only the flows the caller passed in.
                CheckIfHavePermissionToAproveContract(c, userName);
                ValidIfIsPending(c);
            }

            // This may append to the caller's own list, so the caller sees the extra flows after
            // the call.
            AddLowerSequencesIfNecessary(approvalFlows);

            var _documentApprovalException = new DocumentApprovalException<ApprovalFlow>();

            foreach (var group in approvalFlowGroup)
            {
                // Each flow gets its own transaction inside SetApprovalFlowToApprove; when a later
                // flow throws, flows committed earlier in the loop stay committed.
                foreach (var contract in group.ToList())
                {
                    _documentApprovalException = SetApprovalFlowToApprove(
                        contract,
                        userName,
                        comment,
                        _documentApprovalException,
                        approvalFlows
                    );
                }
            }

            return _documentApprovalException;
        }

        public DocumentApprovalException<ApprovalFlow> Disaprove(List<ApprovalFlow> approvalFlows, string userName, string comment)
        {
            // A reason is required when the MsrForceDisapprovalReason setting converts to true,
            // and also for any supply place, as the next check shows.
            if (_settingRepository.GetSetting().MsrForceDisapprovalReason.IsNullToBool() && string.IsNullOrEmpty(comment))
                throw new Exception(MessageService.Message(MessageSystem.RequiredReproveReason));

            if (IsSuply(_approvalMeasurementService) && string.IsNullOrEmpty(comment))
                throw new Exception(MessageService.Message(MessageSystem.RequiredReproveReason));

            // Every flow is checked as pending before the first transaction opens, so an invalid
            // flow stops the whole batch before anything is written.
            approvalFlows.ForEach(flow => ValidIfIsPending(flow));

            var _documentApprovalException = new DocumentApprovalException<ApprovalFlow>();
            var approvalGroups = approvalFlows.GroupBy(c => c.DocId);

            foreach (var group in approvalGroups)
            {
                // All flows of one DocId share a transaction, so the flows of a document are
                // committed together or rolled back together.
                using (var trans = _connectionControl.StartTrans())
                {
                    try
                    {
                        foreach (var flow in group.ToList())
                        {
                            SetApprovalFlowToDisapprove(flow, userName, comment);
                            _documentApprovalException.Success.Add(flow);                          
                        }

                        trans.Complete();
                    }
                    catch (Exception e)
                    {
                        // The error is recorded against the first flow of the whole input. Because
                        // the exception is rethrown, the method never reaches its return on
                        // failure.
                        _documentApprovalException.AddError(e, approvalFlows.FirstOrDefault());
                        trans.RollBack();
                        throw;
                    }
                }
            }

            return _documentApprovalException;
        }

        /// <summary>
        /// Unlike Disaprove, a comment is enforced here only for supply places; the
        /// MsrForceDisapprovalReason setting is not read.
        /// </summary>
        public DocumentApprovalException<ApprovalFlow> Correction(List<ApprovalFlow> approvalFlows, string userName, string comment)
        {
            if (IsSuply(_approvalMeasurementService) && string.IsNullOrEmpty(comment))
                throw new Exception(MessageService.Message(MessageSystem.RequiredReproveReason));

            approvalFlows.ForEach(flow => ValidIfIsPending(flow));

            var approvalGroups = approvalFlows.GroupBy(c => c.DocId);
            var _documentApprovalException = new DocumentApprovalException<ApprovalFlow>();

            foreach (var group in approvalGroups)
            {
                using (var trans = _connectionControl.StartTrans())
                {
                    try
                    {
                        foreach (var flow in group.ToList())
                        {
                            SetApprovalFlowToCorrection(flow, userName, comment);
                            _documentApprovalException.Success.Add(flow);
                        }
                        trans.Complete();
                    }
                    catch (Exception e)
                    {
                        _documentApprovalException.AddError(e, approvalFlows.FirstOrDefault());
                        trans.RollBack();
                        throw;
                    }
                }
            }

            return _documentApprovalException;
        }

        public void SendDocToApproval(int docBaseId, int lineDoc, string userName, ContractTypeEnum contractTypeEnum)
        {
            // The measurement service is passed along so the document service works on the same
            // Place as this service.
            _approvalFlowDocService.SendDocToApproval(docBaseId, lineDoc, userName, contractTypeEnum, _approvalMeasurementService);
        }

        /// <summary>
        /// Marks other sequences as disapproved with an automatic reason that names seqId. When the
        /// flow's level allows approving lower sequences, this targets the pending flows of earlier
        /// sequences. Otherwise it targets every flow of the line that is still waiting in
        /// PengingSeq.
        /// </summary>
        private void DisaproveAllNextSequenceIfExists(ApprovalFlow approvalFlow, int docId, int docLineId, int seqId, string userName)
        {
            var comment = MessageService.Message(MessageSystem.ReprovedAutomaticalyBySeq, new string[] { seqId.ToString() });
            if (ApproveLowerSequences(approvalFlow.Id))
            {
                var approvalFlows = _approvalFlowRepository.GetPreviousSequencePending(approvalFlow);
                // With no pending earlier sequences there is nothing to cascade, so it returns
                // without touching later sequences.
                if (!approvalFlows.Any())
                    return;

                foreach (var flow in approvalFlows)
                {
                    SetApprovalFlow(flow, userName, comment, ApprovalFlowStatusEnum.Disaprove);
                    _approvalFlowRepository.Update(flow);
                }
            }
            else
            {
                var approvalFlows = GetNextSeqFlow(docId, docLineId, _approvalMeasurementService);
                foreach (var flow in approvalFlows)
                {
                    SetApprovalFlow(flow, userName, comment, ApprovalFlowStatusEnum.Disaprove);
                    _approvalFlowRepository.Update(flow);
                }
            }
        }

        /// <summary>
        /// The order is permission check, document line, flow record, then cascade; it all runs
        /// inside the caller's transaction, so a throw at any step rolls back the earlier ones.
        /// </summary>
        private void SetApprovalFlowToDisapprove(ApprovalFlow approvalFlow, string userName, string message)
        {
            CheckIfHavePermissionToAproveContract(approvalFlow, userName);
            _approvalMeasurementService.SetLineToDisaprove(approvalFlow.DocId, approvalFlow.DocLineId, userName, message);
            SetApprovalFlow(approvalFlow, userName, message, ApprovalFlowStatusEnum.Disaprove);
            _approvalFlowRepository.Update(approvalFlow);
            DisaproveAllNextSequenceIfExists(approvalFlow, approvalFlow.DocId, approvalFlow.DocLineId, approvalFlow.SeqId, userName);


        }

        private void SetApprovalFlowToCorrection(ApprovalFlow approvalFlow, string userName, string message)
        {
            CheckIfHavePermissionToAproveContract(approvalFlow, userName);
            _approvalMeasurementService.SetLineToCorrection(approvalFlow.DocId, approvalFlow.DocLineId, userName, message);
            SetApprovalFlow(approvalFlow, userName, message, ApprovalFlowStatusEnum.CorrectionRequest);
            _approvalFlowRepository.Update(approvalFlow);
            DisaproveAllNextSequenceIfExists(approvalFlow, approvalFlow.DocId, approvalFlow.DocLineId, approvalFlow.SeqId, userName);
        }

        /// <summary>
        /// The user may judge the flow if listed as an approver for its SequenceId, or if they hold
        /// an approval code for the Measurement place; the code lookup always uses Measurement,
        /// whatever the Place of the injected service.
        /// </summary>
        private void CheckIfHavePermissionToAproveContract(ApprovalFlow approvalFlow, string userName)
        {
            var approvalUser = _approvalUserRepository.GetByParams(approvalFlow.SequenceId, userName);
            var approvalCode = _approvalUserRepository.GetUserApprovalCode(ApprovalPlaceEnum.Measurement, userName);

            ///Se o usuário não possuir o código de aprovação que possa aprová-la e nem estiver na lista da seq do contrato.
            if(approvalUser == null && approvalCode == null)
                throw new Exception(MessageService.Message(MessageSystem.UserCantJudgeDocument, new string[] { approvalFlow.DocId.ToString() })); 
        }

        private void ValidIfIsPending(ApprovalFlow approvalFlow)
        {
            // Pending status is read from the stored flow, not from the object passed in. A flow
            // that is no longer pending still passes when its level allows approving lower
            // sequences.
            if (!_approvalFlowRepository.GetByFlowId(approvalFlow).IsPending() && !ApproveLowerSequences(approvalFlow.Id))
                throw new Exception(MessageService.Message(MessageSystem.NoPendingFlux, new string[] { approvalFlow.DocId.ToString() }));
        }

        /// <summary>
        /// The first flow's level alone decides for the whole list. An empty list looks up id 0,
        /// and when no level is found the flag reads as false.
        /// </summary>
        private void AddLowerSequencesIfNecessary(List<ApprovalFlow> approvalFlows)
        {
            var lowerSequences = GetPreviousSequencePending(approvalFlows);
            if (lowerSequences.Any())
            {
                var approvalFlowId = approvalFlows.FirstOrDefault()?.Id ?? 0;
                if (ApproveLowerSequences(approvalFlowId))
                {
                    approvalFlows.AddRange(lowerSequences);
                }
            }
        }


        private List<ApprovalFlow> GetPreviousSequencePending(List<ApprovalFlow> approvalFlows)
        {
            return _approvalFlowRepository.GetPreviousSequencePending(approvalFlows);
        }

        private bool ApproveLowerSequences(int flowId)
        {
            // When the level joined with the flow is missing, or does not convert to
            // ApprovalLevel, the null-conditional chain yields false.
            return _approvalLevelRepository
                .GetJoinedWithFlow(flowId)
                .To<ApprovalLevel>()
                ?.ApproveLowerSequences ?? false;
        }

        private DocumentApprovalException<ApprovalFlow> SetApprovalFlowToApprove(ApprovalFlow approvalFlow, string userName, string comment, DocumentApprovalException<ApprovalFlow> _documentApprovalException, List<ApprovalFlow> approvalFlows)
        {
            using (var trans = _connectionControl.StartTrans())
            {
                try
                {
                    SetApprovalFlow(approvalFlow, userName, comment, ApprovalFlowStatusEnum.Approve);
                    // Quantity is read by DocLineId for supply places (Quotation, RequestPurchase)
                    // and by DocId for the others, then saved on the flow with its new status.
                    approvalFlow.DocQuantity = _approvalMeasurementService.GetQuanity(IsSuply(_approvalMeasurementService) ? approvalFlow.DocLineId : approvalFlow.DocId);
                    _approvalFlowRepository.Update(approvalFlow);

                    // This reads all flows of the line for this Place after the update above, so
                    // the flow just approved already counts. Example: sequence 1 has approvers A
                    // and B. When A approves, B is still pending in sequence 1, so nothing
                    // changes. When B approves, sequence 2 is still waiting, so the line is not
                    // yet approved, and sequence 2 is promoted.
                    if (WasSequencesAproved(approvalFlow.DocId, approvalFlow.DocLineId, _approvalMeasurementService))
                    {
                        // The line is approved with the flow's existing Comments and the quantity
                        // read above; the comment passed in went to Reason.
                        _approvalMeasurementService.SetLineToApproved(approvalFlow.DocId, approvalFlow.DocLineId, approvalFlow.DocQuantity, userName, approvalFlow.Comments);
                    }
                    else if (!_approvalFlowRepository
                        .GetByParams(approvalFlow.DocId, approvalFlow.DocLineId, _approvalMeasurementService.Place)
                        .Any(c => c.SeqId == approvalFlow.SeqId && c.StatusEnum == ApprovalFlowStatusEnum.Pending))
                    {
                        //Caso ela for aprovada e nao tiver mais nenhuma aprovação pendente e tiver outra seq, colocar para pendente
                        PendingNextSequenceIfExists(approvalFlow.DocId, approvalFlow.DocLineId, approvalFlow.SeqId, _approvalMeasurementService);
                    }

                    trans.Complete();
                    // The flow is added to Success only after its transaction completes.
                    _documentApprovalException.Success.Add(approvalFlow);
                }
                catch (Exception e)
                {
                    _documentApprovalException.AddError(e, approvalFlows.FirstOrDefault());
                    trans.RollBack();
                    throw;
                }

                return _documentApprovalException;
            }
        }

        /// <summary>
        /// This only changes the object in memory; each caller saves it through
        /// _approvalFlowRepository.Update.
        /// </summary>
        private void SetApprovalFlow(ApprovalFlow approvalFlow, string userName, string comment, ApprovalFlowStatusEnum approvalFlowStatusEnum)
        {
            approvalFlow.UserApproval = userName;
            approvalFlow.StatusEnum = approvalFlowStatusEnum;
            approvalFlow.Reason = comment;
        }

        private bool IsSuply(IApprovalMeasurementService documentRepository)
        {
            // Supply means the Quotation or RequestPurchase place; these switch on the comment
            // requirement and the per-line quantity lookup.
            return documentRepository.Place == ApprovalPlaceEnum.Quotation || documentRepository.Place == ApprovalPlaceEnum.RequestPurchase;
        }

        private bool WasSequencesAproved(int docId, int docLineId, IApprovalMeasurementService approvalMeasurementService)
        {
            // List.TrueForAll returns true for an empty list, so a line with no flows for this
            // Place counts as fully approved.
            return _approvalFlowRepository
                .GetByParams(docId, docLineId, approvalMeasurementService.Place)
                .TrueForAll(c => c.StatusEnum == ApprovalFlowStatusEnum.Approve);
        }

        /// <summary>
        /// Promotes the nearest waiting sequence above seqId. Example: with seqId 2 and waiting
        /// flows in sequences 3, 3 and 5, both sequence-3 flows become Pending and sequence 5 keeps
        /// waiting.
        /// </summary>
        private void PendingNextSequenceIfExists(int docId, int docLineId, int seqId, IApprovalMeasurementService approvalMeasurementService)
        {
            var approvalFlowsSeqPending = GetNextSeqFlow(docId, docLineId, approvalMeasurementService).ToList();
            if (!approvalFlowsSeqPending.Any())
                return;

            var approvalFlows = approvalFlowsSeqPending.Where(c => c.SeqId > seqId);
            if (!approvalFlows.Any())
                return;

            // Min is safe here because the check above returns when no waiting flow has a higher
            // sequence.
            var minSeq = approvalFlows.Min(c => c.SeqId);

            // Since minSeq is above seqId, this filter on the full waiting list picks only flows
            // of the next sequence, however many approvers it has.
            foreach (var flow in approvalFlowsSeqPending.Where(c => c.SeqId == minSeq))
            {
                flow.StatusEnum = ApprovalFlowStatusEnum.Pending;
                _approvalFlowRepository.Update(flow);
            }
        }

        private IEnumerable<ApprovalFlow> GetNextSeqFlow(int docId, int docLineId, IApprovalMeasurementService approvalMeasurementService)
        {
            // This overload takes the Place as an int and returns only flows in PengingSeq status,
            // which are the sequences still waiting their turn.
            return _approvalFlowRepository.GetByParams(approvalMeasurementService.Place.To<int>(), docId, docLineId, ApprovalFlowStatusEnum.PengingSeq);
        }

        private ApprovalPattern GetPatternOrSetAuto(int companyId, ApprovalPlaceEnum placeEnum)
        {
            // When no effective pattern exists for the place, an unsaved automatic pattern is
            // built from companyId and the place; otherwise the full pattern is reloaded by its
            // id.
            var approvalPattern = _approvalPatternRepository.GetEffectivePattern(placeEnum.To<int>());
            return approvalPattern == null ? 
                new ApprovalPattern { CompanyId = companyId, PlaceId = placeEnum.To<int>(), IsAuto = true } : 
                GetPatternById(approvalPattern.Id);
        }

        /// <summary>
        /// Loads the pattern and fills in its object graph: ranges for the pattern, levels for each
        /// range and approvers for each level. A missing pattern throws an Exception with no
        /// message.
        /// </summary>
        private ApprovalPattern GetPatternById(int id)
        {
            var approvalPattern = _approvalPatternRepository.GetById(id);
            if (approvalPattern == null)
                throw new Exception();

            approvalPattern.RangesWithLevels = _approvalRangeRepository.GetByPatternId(approvalPattern.Id);
            approvalPattern.RangesWithLevels.ForEach(range =>
            {
                range.ApprovalLevels = _approvalLevelRepository.GetByRangeId(range.Id);
                range.ApprovalLevels.ForEach(level =>
                {
                    level.Approvers = _approvalUserRepository.GetByLevelId(level.Id);
                });
            });

            return approvalPattern;
        }

        private void AddFlow(ApprovalLevel approvalLevel, DocumentPurchaseLine documentPurchaseLine, ApprovalFlowStatusEnum approvalFlowStatusEnum, string reason, string userApproval)
        {
            ApprovalFlowConstructorModel approvalFlowConstructorModel = new ApprovalFlowConstructorModel();
            // The level is reloaded by id rather than trusted from the argument; an unknown id
            // throws InvalidSeqCode.
            approvalFlowConstructorModel.approvalLevel = _approvalLevelRepository.GetById(approvalLevel.Id);
            if (approvalFlowConstructorModel.approvalLevel == null)
                throw new Exception(MessageService.Message(MessageSystem.InvalidSeqCode));

            approvalFlowConstructorModel.approvalRange = _approvalRangeRepository.GetById(approvalFlowConstructorModel.approvalLevel.RangeId);
            // PatternId is nullable, and .Value throws InvalidOperationException when the range
            // has no pattern.
            approvalFlowConstructorModel.approvalPattern = _approvalPatternRepository.GetById(approvalFlowConstructorModel.approvalRange.PatternId.Value);

            approvalFlowConstructorModel.documentPurchaseLine = documentPurchaseLine;
            approvalFlowConstructorModel.approvalFlowStatusEnum = approvalFlowStatusEnum;
            approvalFlowConstructorModel.reason = reason;
            approvalFlowConstructorModel.userApproval = userApproval;


            var usefull = new ApprovalFlow(approvalFlowConstructorModel);
            _approvalFlowRepository.Add(usefull);
        }

        private ApprovalRange GetRangeByValue(ApprovalPattern pattern, decimal valueRange)
        {
            // A range with AnyValue above zero wins whatever the value is; otherwise the value
            // must fall inside a range.
            var auto = pattern.RangesWithLevels.FirstOrDefault(c => c.AnyValue > 0);

            if (auto == null)
            {
                // Both bounds are inclusive and the first matching range wins. Example: with
                // ranges 0–1000 and 1000–5000, a value of 1000 picks the first one.
                var range = pattern.RangesWithLevels.FirstOrDefault(c => c.InitialValue <= valueRange && c.EndValue >= valueRange);
                if (range == null)
                {
                    throw new Exception(MessageService.Message(MessageSystem.NoValuesIn, new[] { valueRange.ToString() }));
                }

                return range;
            }


            return auto;
        }

    }
}
