/*
 * Records approve, disapprove and correction decisions on document approval flows. Each decision
 * updates the flow's status, the document line through IApprovalContractService, and flows in
 * neighbouring sequences. Each public method checks that the user may judge the flow and that the
 * stored flow is pending, then processes the flows grouped by DocId. Approval uses one transaction
 * per flow and either approves the line once every flow is approved or moves the next waiting
 * sequence to Pending. Disapproval and correction use one transaction per document and mark other
 * waiting flows as disapproved. A failure rolls back the current transaction and is rethrown.
 */
using ContractOne.Domain;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Services.Approvals.Documents;
using ContractOne.Domain.Security.Settings;
using ContractOne.Domain.Services.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Business.Approvals.ApprovalFlowServices
{
    /// <summary>
    /// Holds no mutable state beyond the readonly dependencies set in the constructor.
    /// </summary>
    public class ApprovalFlowContractService : IApprovalFlowContractService
    {
        /// <summary>
        /// _connectionControl opens the transactions that every approve, disapprove and correction
        /// step runs in.
        /// </summary>
        private readonly IApprovalContractService _approvalContractService;
        private readonly IApprovalUserRepository _approvalUserRepository;
        private readonly IApprovalFlowRepository _approvalFlowRepository;
        private readonly IApprovalLevelRepository _approvalLevelRepository;
        private readonly ISettingRepository _settingRepository;
        private readonly IContractService _contractService;
        private readonly IConnectionControl _connectionControl;

        public ApprovalFlowContractService(IApprovalUserRepository approvalUserRepository,
            IApprovalFlowRepository approvalFlowRepository, IApprovalLevelRepository approvalLevelRepository,
            IApprovalContractService approvalContractService, ISettingRepository settingRepository, IContractService contractService, IConnectionControl connectionControl)
        {
            _approvalUserRepository = approvalUserRepository;
            _approvalFlowRepository = approvalFlowRepository;
            _approvalLevelRepository = approvalLevelRepository;
            _approvalContractService = approvalContractService;
            _settingRepository = settingRepository;
            _contractService = contractService;
            _connectionControl = connectionControl;
        }
        #region Methods
        public DocumentApprovalException<ApprovalFlow> Approve(List<ApprovalFlow> approvalFlows, string userName, string comment)
        {
            // GroupBy is deferred, so the grouping is built only when the loop below enumerates
            // it. By then AddLowerSequencesIfNecessary may have appended lower-sequence flows, and
            // those are approved too.
            var approvalFlowsByDoc = approvalFlows.GroupBy(c => c.DocId);

            // These checks run over the caller's flows before anything changes, so a refused or
            // non-pending flow throws before any transaction opens.
            foreach (var approvalFlow in approvalFlows)
            {
                CheckIfHavePermissionToAproveContract(approvalFlow, userName);
                ValidIfIsPending(approvalFlow);
            }

            AddLowerSequencesIfNecessary(approvalFlows);

            // Collects errors; SetApprovalFlowToApprove returns the same instance it receives.
            DocumentApprovalException<ApprovalFlow> _documentApprovalException = new DocumentApprovalException<ApprovalFlow>();

            foreach (var approvalFlowByDoc in approvalFlowsByDoc)
            {
                foreach (var approvalFlow in approvalFlowByDoc.ToList())
                {
                    // Each flow gets its own transaction inside SetApprovalFlowToApprove. A
                    // failure there is rethrown, so later flows are not processed, while earlier
                    // flows have already been completed.
                    _documentApprovalException = SetApprovalFlowToApprove(approvalFlow, userName, comment, _documentApprovalException, approvalFlows);
                }
            }

            return _documentApprovalException;
        }

        public DocumentApprovalException<ApprovalFlow> Disaprove(List<ApprovalFlow> approvalFlows, string userName, string comment)
        {
            var _settingsConfiguration = _settingRepository.GetSetting();

            // A reason is required when the ContractForceDisapprovalReason setting, read through
            // IsNullToBool, is true.
            if (_settingsConfiguration.ContractForceDisapprovalReason.IsNullToBool() && string.IsNullOrEmpty(comment))
            {
                throw new Exception(MessageService.Message(MessageSystem.RequiredReproveReason));
            }

            // Quotation and request-purchase places require a reason whatever the setting says.
            if (IsSuply(_approvalContractService) && string.IsNullOrEmpty(comment))
            {
                throw new Exception(MessageService.Message(MessageSystem.RequiredReproveReason));
            }

            // Validates every flow before any transaction opens.
            approvalFlows.ForEach(flow => { ValidIfIsPending(flow); });

            var approvalFlowsByDoc = approvalFlows.GroupBy(c => c.DocId);

            DocumentApprovalException<ApprovalFlow> _documentApprovalException = new DocumentApprovalException<ApprovalFlow>();

            // The using statement is the body of the foreach, so each DocId group runs in its own
            // transaction. An error rolls back only the current document and is rethrown, leaving
            // earlier documents completed.
            foreach (var approvalFlowByDoc in approvalFlowsByDoc)
            using (var _iConnectionControl = _connectionControl.StartTrans())
            {
                try
                {
                    foreach (var approvalFlow in approvalFlowByDoc.ToList())
                    {
                        SetApprovalFlowToDisapprove(approvalFlow, userName, comment);
                        _documentApprovalException.Success.Add(approvalFlow);
                    }
                }
                catch (Exception e)
                {
                    // Records the error against the first flow of the whole input list.
                    _documentApprovalException.AddError(e, approvalFlows.FirstOrDefault());
                    _iConnectionControl.RollBack();
                    throw;
                }

                // Reached only when every flow of the group succeeded.
                _iConnectionControl.Complete();
            }

            return _documentApprovalException;
        }

        public DocumentApprovalException<ApprovalFlow> Correction(List<ApprovalFlow> approvalFlows, string userName, string comment)
        {
            // Supply places need a reason to send a document to correction; other places accept an
            // empty comment.
            if (IsSuply(_approvalContractService) && string.IsNullOrEmpty(comment))
            {
                throw new Exception(MessageService.Message(MessageSystem.CantSendContractToCorrection));
            }

            approvalFlows.ForEach(flow => { ValidIfIsPending(flow); });

            var approvalFlowsByDoc = approvalFlows.GroupBy(c => c.DocId);

            DocumentApprovalException<ApprovalFlow> _documentApprovalException = new DocumentApprovalException<ApprovalFlow>();

            // One transaction per document, as in Disaprove.
            foreach (var approvalFlowByDoc in approvalFlowsByDoc)
            {
                using (var _iConnectionControl = _connectionControl.StartTrans())
                {
                    try
                    {
                        foreach (var approvalFlow in approvalFlowByDoc.ToList())
                        {
                            SetApprovalFlowToCorrection(approvalFlow, userName, comment);
                            _documentApprovalException.Success.Add(approvalFlow);
                        }
                    }
                    catch (Exception e)
                    {
                        _documentApprovalException.AddError(e, approvalFlows.FirstOrDefault());
                        _iConnectionControl.RollBack();
                        throw;
                    }

                    _iConnectionControl.Complete();
                }
            }

            return _documentApprovalException;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Cascades a disapproval to other flows of the same line. When the flow's level allows
        /// approving lower sequences, it targets the earlier pending sequences. Otherwise it
        /// targets every PengingSeq flow of the line for this service's place. The automatic reason
        /// names the sequence that triggered it.
        /// </summary>
        private void DisaproveAllNextSequenceIfExists(ApprovalFlow approvalFlow, int docId, int docLineId, int seqId, string userName)
        {
            var message = MessageService.Message(MessageSystem.ReprovedAutomaticalyBySeq, seqId.ToString());

            if (ApproveLowerSequences(approvalFlow.Id))
            {
                var flows = _approvalFlowRepository.GetPreviousSequencePending(approvalFlow);

                // Nothing earlier is pending, so there is nothing to cascade.
                if (!flows.Any())
                {
                    return;
                }

                foreach (var flow in flows)
                {
                    SetApprovalFlow(flow, userName, message, ApprovalFlowStatusEnum.Disaprove, flows);
                    _approvalFlowRepository.Update(flow);
                }
            }
            else
            {
                var flows = GetNextSeqFlow(docId, docLineId, _approvalContractService);

                foreach (var flow in flows)
                {
                    // The list is passed so SetApprovalFlow can find the flow among the set it
                    // came from.
                    SetApprovalFlow(flow, userName, message, ApprovalFlowStatusEnum.Disaprove, flows.ToList());
                    _approvalFlowRepository.Update(flow);
                }
            }
        }

        private void SetApprovalFlowToDisapprove(ApprovalFlow approvalFlow, string userName, string message)
        {
            // The line's flows are loaded before this flow changes, so SetApprovalFlow can copy
            // the new status into the matching entry.
            var flows = _approvalFlowRepository.GetByParams(approvalFlow.DocId, approvalFlow.DocLineId, approvalFlow.PlaceEnum);

            // Checked inside the caller's transaction, so a refusal rolls back the document's
            // earlier changes through the caller's catch.
            CheckIfHavePermissionToAproveContract(approvalFlow, userName);

            _approvalContractService.SetLineToDisaprove(approvalFlow.DocId, approvalFlow.DocLineId, userName, message);

            SetApprovalFlow(approvalFlow, userName, message, ApprovalFlowStatusEnum.Disaprove, flows);
            _approvalFlowRepository.Update(approvalFlow);

            // Runs after the flow is stored, inside the same per-document transaction.
            DisaproveAllNextSequenceIfExists(approvalFlow, approvalFlow.DocId, approvalFlow.DocLineId, approvalFlow.SeqId, userName);
        }

        private void SetApprovalFlowToCorrection(ApprovalFlow approvalFlow, string userName, string message)
        {
            var flows = _approvalFlowRepository.GetByParams(approvalFlow.DocId, approvalFlow.DocLineId, approvalFlow.PlaceEnum);

            CheckIfHavePermissionToAproveContract(approvalFlow, userName);

            // The contract line moves to correction, but cascaded flows still receive Disaprove
            // status, not CorrectionRequest.
            _approvalContractService.SetLineToCorrection(approvalFlow);

            SetApprovalFlow(approvalFlow, userName, message, ApprovalFlowStatusEnum.CorrectionRequest, flows);
            _approvalFlowRepository.Update(approvalFlow);

            DisaproveAllNextSequenceIfExists(approvalFlow, approvalFlow.DocId, approvalFlow.DocLineId, approvalFlow.SeqId, userName);
        }

        /// <summary>
        /// The user passes with either an approval code for the flow's place or an approval-user
        /// entry for its SequenceId. The user is refused only when both lookups return null.
        /// </summary>
        private void CheckIfHavePermissionToAproveContract(ApprovalFlow approvalFlow, string userName)
        {
            var approvalUser = _approvalUserRepository.GetByParams(approvalFlow.SequenceId, userName);

            if (_approvalUserRepository.GetUserApprovalCode(approvalFlow.PlaceEnum, userName) == null &&
                approvalUser == null)
            {
                throw new Exception(
                    MessageService.Message(MessageSystem.UserCantJudgeDocument, approvalFlow.DocId.ToString()));
            }
        }

        /// <summary>
        /// Reads the stored flow by id instead of trusting the passed object's status. A
        /// non-pending flow is still accepted when its level allows approving lower sequences.
        /// </summary>
        private void ValidIfIsPending(ApprovalFlow approvalFlow)
        {
            if (!_approvalFlowRepository.GetByFlowId(approvalFlow).IsPending() && !ApproveLowerSequences(approvalFlow.Id))
            {
                throw new Exception(MessageService.Message(MessageSystem.NoPendingFlux, approvalFlow.DocId.ToString()));
            }
        }

        /// <summary>
        /// Earlier pending flows are appended only when the first flow's level allows approving
        /// lower sequences, so that one setting decides for the whole batch. An empty list looks up
        /// flow id 0.
        /// </summary>
        private void AddLowerSequencesIfNecessary(List<ApprovalFlow> approvalFlows)
        {
            var previousSequencePending = GetPreviousSequencePending(approvalFlows);

            if (previousSequencePending.Any())
            {
                if (ApproveLowerSequences(approvalFlows.FirstOrDefault()?.Id ?? 0))
                {
                    approvalFlows.AddRange(previousSequencePending);
                }
            }
        }

        private List<ApprovalFlow> GetPreviousSequencePending(List<ApprovalFlow> approvalFlows)
        {
            return _approvalFlowRepository.GetPreviousSequencePending(approvalFlows);
        }

        private bool ApproveLowerSequences(int flowId)
        {
            // A null level, or none joined to the flow, yields false.
            return _approvalLevelRepository.GetJoinedWithFlow(flowId).To<ApprovalLevel>()?.ApproveLowerSequences ?? false;
        }

        /// <summary>
        /// Approves one flow in its own transaction and advances the line. Example: a line has
        /// flows in sequences 1 (this one, now Approve), 2 and 3 (waiting). Not all are approved,
        /// and no other sequence-1 flow is Pending, so sequence 2 becomes Pending. Once the last
        /// flow is approved, every entry is Approve and the line is approved.
        /// </summary>
        private DocumentApprovalException<ApprovalFlow> SetApprovalFlowToApprove(ApprovalFlow approvalFlow, string userName,
            string comment, DocumentApprovalException<ApprovalFlow> _documentApprovalException, List<ApprovalFlow> approvalFlows)
        {
            // Flows, contract and settings are loaded before the transaction opens.
            var flows = _approvalFlowRepository.GetByParams(approvalFlow.DocId, approvalFlow.DocLineId, approvalFlow.PlaceEnum);
            var contract = _contractService.GetByKey(approvalFlow.DocId);
            var settings = _settingRepository.GetSetting();

            using var _iConnectionControl = _connectionControl.StartTrans();
            try
            {
                // Also updates the matching entry in flows, so the checks below see this approval.
                SetApprovalFlow(approvalFlow, userName, comment, ApprovalFlowStatusEnum.Approve, flows);

                // Supply places fetch quantity by DocLineId, other places by DocId.
                approvalFlow.DocQuantity = _approvalContractService.GetQuanity(IsSuply(_approvalContractService) ? approvalFlow.DocLineId : approvalFlow.DocId);

                if (WasSequencesAproved(flows))
                {
                    _approvalContractService.SetLineToApproved(approvalFlow.DocId, approvalFlow.DocLineId, approvalFlow.DocQuantity, userName, comment, contract, settings);
                }
                else if (!flows.Any(c => c.SeqId == approvalFlow.SeqId && c.StatusEnum == ApprovalFlowStatusEnum.Pending))
                {
                    PendingNextSequenceIfExists(approvalFlow.DocId, approvalFlow.DocLineId, approvalFlow.SeqId, _approvalContractService);
                }

                _approvalFlowRepository.Update(approvalFlow);
                _iConnectionControl.Complete();
            }
            catch (Exception e)
            {
                _iConnectionControl.RollBack();
                _documentApprovalException.AddError(e, approvalFlows.FirstOrDefault());
                throw;
            }

            return _documentApprovalException;
        }

        /// <summary>
        /// Writes the decision on the flow and copies its status to the entry in flows with the
        /// same Id, DocId, DocLineId and SeqId. That entry must exist, otherwise FirstOrDefault
        /// yields null and the assignment throws.
        /// </summary>
        private void SetApprovalFlow(ApprovalFlow approvalFlow, string userName, string comment, ApprovalFlowStatusEnum approvalFlowStatusEnum, List<ApprovalFlow> flows)
        {
            approvalFlow.UserApproval = userName;
            approvalFlow.StatusEnum = approvalFlowStatusEnum;
            approvalFlow.Reason = comment;
            flows.Where(c => c.Id == approvalFlow.Id && c.DocId == approvalFlow.DocId && c.DocLineId == approvalFlow.DocLineId && c.SeqId == approvalFlow.SeqId).FirstOrDefault().StatusEnum = approvalFlowStatusEnum;
        }

        /// <summary>
        /// Quotation and RequestPurchase are the supply places; they change the reason rules and
        /// the quantity key.
        /// </summary>
        private bool IsSuply(IApprovalContractService documentRepository)
        {
            return documentRepository.Place == ApprovalPlaceEnum.Quotation ||
                   documentRepository.Place == ApprovalPlaceEnum.RequestPurchase;
        }

        private bool WasSequencesAproved(List<ApprovalFlow> flows)
        {
            // TrueForAll returns true for an empty list.
            return flows.TrueForAll(c => c.StatusEnum == ApprovalFlowStatusEnum.Approve);
        }

        /// <summary>
        /// Example: with seqId 1 and waiting flows in sequences 2, 2 and 4, minSeq is 2. Both
        /// sequence-2 flows become Pending and sequence 4 keeps waiting.
        /// </summary>
        private void PendingNextSequenceIfExists(int docId, int docLineId, int seqId, IApprovalContractService approvalContractService)
        {
            var flows = GetNextSeqFlow(docId, docLineId, approvalContractService).ToList();

            if (!flows.Any())
                return;

            var nextFlows = flows.Where(c => c.SeqId > seqId);

            if (!nextFlows.Any())
            {
                return;
            }

            var minSeq = nextFlows.Min(c => c.SeqId);

            foreach (var flow in flows.Where(c => c.SeqId == minSeq))
            {
                flow.StatusEnum = ApprovalFlowStatusEnum.Pending;
                _approvalFlowRepository.Update(flow);
            }
        }

        /// <summary>
        /// Returns the flows of the document line at the given service's place that have PengingSeq
        /// status; the place enum is passed converted to int.
        /// </summary>
        private IEnumerable<ApprovalFlow> GetNextSeqFlow(int docId, int docLineId, IApprovalContractService approvalContractService)
        {
            return _approvalFlowRepository.GetByParams(
                    approvalContractService.Place.To<int>(), docId, docLineId,
                    ApprovalFlowStatusEnum.PengingSeq);
        }
        #endregion
    }
}
