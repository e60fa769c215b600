/*
 * Approves or disapproves contract guarantee payments for a user by updating their approval
 * sequence rows and, where needed, the payment itself. Both public entry points first check every
 * incoming flow: the user must be an approver for it and must hold the earliest pending step. A
 * failed check throws before anything is written. Flows are then grouped by DocId, and each group
 * is written in its own transaction. A user matches a sequence row either by user name or by the
 * approval code looked up for GuaranteePayment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.DI.Contracts;
using ContractOne.Domain;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Contracts.ContractGuaranteePayments;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Security.Settings;

namespace ContractOne.Business.Approvals.ApprovalFlowServices
{
    public class ApprovalFlowContractGuaranteePaymentService : IApprovalFlowContractGuaranteePaymentService
    {
        private readonly IApprovalUserRepository _approvalUserRepository;
        /// <summary>
        /// Holds the approval sequence rows of each guarantee payment, looked up by the payment id
        /// that ApprovalFlow.Id carries.
        /// </summary>
        private readonly IContractGuaranteePaymentSequenceRepository _ContractGuaranteePaymentApprovalSequenceRepository;
        private readonly IContractGuaranteePaymentRepository _ContractGuaranteePaymentRepository;
        /// <summary>
        /// Source of the per-group transactions opened by Approve and Disaprove through StartTrans.
        /// </summary>
        private readonly IConnectionControl _connectionControl;
        private readonly ISettingRepository _settingRepository;
        public ApprovalFlowContractGuaranteePaymentService(IApprovalUserRepository approvalUserRepository,
                                        IContractGuaranteePaymentSequenceRepository ContractGuaranteePaymentApprovalSequenceRepository,
                                        IContractGuaranteePaymentRepository ContractGuaranteePaymentRepository,
                                        IConnectionControl connectionControl,
                                        ISettingRepository settingRepository)
        {
            _approvalUserRepository = approvalUserRepository;
            _ContractGuaranteePaymentApprovalSequenceRepository = ContractGuaranteePaymentApprovalSequenceRepository;
            _ContractGuaranteePaymentRepository = ContractGuaranteePaymentRepository;
            _connectionControl = connectionControl;
            _settingRepository = settingRepository;
        }

        /// <summary>
        /// Returns a collector whose Success list holds each flow written. On any failure the error
        /// is added to the collector and the exception is rethrown, so a returned collector only
        /// comes from a run in which every group committed.
        /// </summary>
        public DocumentApprovalException<ApprovalFlow> Approve(List<ApprovalFlow> approvalFlows, string userName, string comment)
        {
            // Each DocId group becomes one transaction; for example flows with DocId 7, 7 and 9
            // give two groups and two commits.
            var agroup = approvalFlows.GroupBy(c => c.DocId);

            // Every flow is checked before the first transaction opens, so one flow without
            // permission or out of sequence rejects the whole batch with no writes.
            foreach (var c in approvalFlows)
            {
                CheckIfHavePermissionToAproveContract(c, userName);
                ValidIfIsPending(c, userName);
            }

            DocumentApprovalException<ApprovalFlow> docApproveException = new DocumentApprovalException<ApprovalFlow>();

            foreach (var group in agroup)
            {
                using (var dbManager = _connectionControl.StartTrans())
                {
                    try
                    {
                        // Each flow in the group has its first pending sequence row updated, and
                        // the payment too when that row is the last pending one.
                        foreach (var approvalId in group.ToList())
                        {
                            SetApprovalFlowToApprove(approvalId, userName, comment);
                            docApproveException.Success.Add(approvalId);
                        }
                        // Commits only after all flows in this group succeeded.
                        dbManager.Complete();
                    }
                    catch (Exception ex)
                    {
                        // Only the current group is rolled back. Groups completed earlier stay
                        // committed, and the rethrow skips any groups not yet processed.
                        docApproveException.AddError(ex, approvalFlows.FirstOrDefault());
                        dbManager.RollBack();
                        throw;
                    }
                }
            }
            return docApproveException;
        }

        /// <summary>
        /// Permission means GetApprovalUser finds an approver entry for this flow and user; the
        /// error message carries the DocId.
        /// </summary>
        private void CheckIfHavePermissionToAproveContract(ApprovalFlow approvalFlow, string userName)
        {

            if (_approvalUserRepository.GetApprovalUser(approvalFlow, userName) == null)
                throw new Exception(MessageService.Message(MessageSystem.UserCantJudgeDocument, approvalFlow.DocId.ToString()));
        }

        /// <summary>
        /// ApprovalFlow.Id is used as the guarantee payment id here and in
        /// GetContractGuaranteePayment.
        /// </summary>
        public List<ContractGuaranteePaymentApprovalSequence> GetApprovalSequences(ApprovalFlow approvalFlow)
        {
            return _ContractGuaranteePaymentApprovalSequenceRepository.GetListByContractGuaranteePaymentId(approvalFlow.Id);
        }

        /// <summary>
        /// Reloads a single sequence row by its Id, so the setters below work on a freshly fetched
        /// row rather than on the pending-list item.
        /// </summary>
        public ContractGuaranteePaymentApprovalSequence GetApprovalSequenceId(int sequenceId)
        {
            return _ContractGuaranteePaymentApprovalSequenceRepository.GetBySequenceId(sequenceId);
        }

        public ContractGuaranteePayment GetContractGuaranteePayment(ApprovalFlow approvalFlow)
        {
            return _ContractGuaranteePaymentRepository.GetByKey(approvalFlow.Id);
        }

        /// <summary>
        /// Same grouping, validation and per-group transaction flow as Approve, but it marks the
        /// payment disapproved at once and needs a comment.
        /// </summary>
        public DocumentApprovalException<ApprovalFlow> Disaprove(List<ApprovalFlow> approvalFlows, string userName, string comment)
        {
            // With GuaranteeForceDisapprovalReason set, an empty comment is rejected with
            // RequiredReproveReason. Without it, the IsNullorEmpty check below still applies to
            // the comment, with ObligatoryObservation as the message.
            var setting = _settingRepository.GetSetting();
            if (setting.GuaranteeForceDisapprovalReason.IsNullToBool() && string.IsNullOrEmpty(comment))
                throw new Exception(MessageService.Message(MessageSystem.RequiredReproveReason));

            if (comment.IsNullorEmpty())
                throw new Exception(MessageService.Message(MessageSystem.ObligatoryObservation));

            var agroup = approvalFlows.GroupBy(c => c.DocId);

            foreach (var c in approvalFlows)
            {
                CheckIfHavePermissionToAproveContract(c, userName);
                ValidIfIsPending(c, userName);
            }

            DocumentApprovalException<ApprovalFlow> docApproveException = new DocumentApprovalException<ApprovalFlow>();

            foreach (var group in agroup)
            {
                using (var dbManager = _connectionControl.StartTrans())
                {
                    try
                    {
                        foreach (var approvalId in group.ToList())
                        {
                            // The comment is passed on and stored as the Reason of the rejected
                            // sequence row.
                            SetApprovalFlowToDisapprove(approvalId, userName, comment);
                            docApproveException.Success.Add(approvalId);
                        }
                        dbManager.Complete();
                    }
                    catch (Exception ex)
                    {
                        docApproveException.AddError(ex, approvalFlows.FirstOrDefault());
                        dbManager.RollBack();
                        throw;
                    }
                }
            }
            return docApproveException;
        }

        /// <summary>
        /// Returns the first row in the given pending list that belongs to the user or their
        /// GuaranteePayment approval code. If no row matches, it throws NoPendingFlux carrying the
        /// flow id.
        /// </summary>
        private ContractGuaranteePaymentApprovalSequence GetContractGuaranteePaymentAppSeqByUser(List<ContractGuaranteePaymentApprovalSequence> guaranteePaymentAppSequences, string userName, string approvalFlowId)
        {
            var seqUserSubstitute = _approvalUserRepository.GetUserApprovalCode(ApprovalPlaceEnum.GuaranteePayment, userName);
            // The match also accepts the approval code looked up under GuaranteePayment as a
            // substitute name. The first pending row that matches in list
            // order is the one used for the order checks.
            var guaranteePaymentAppSequence = guaranteePaymentAppSequences.FirstOrDefault(C => C.UserName == userName || C.UserName == seqUserSubstitute);
            var guaranteePaymentApprovalUserCode = _approvalUserRepository.GetUserApprovalCode(ApprovalPlaceEnum.GuaranteePayment, userName);

            if (guaranteePaymentAppSequence == null)
                throw new Exception(MessageService.Message(MessageSystem.NoPendingFlux, approvalFlowId));

            return guaranteePaymentAppSequence;
        }

        /// <summary>
        /// Runs before any write. The flow fails if it has no pending rows, if the user has no
        /// pending row, or if a pending row has a lower SeqId than the user's row. So each step
        /// must be finished before the next approver can act.
        /// </summary>
        private void ValidIfIsPending(ApprovalFlow approvalFlow, string userName)
        {
            // A null list means nothing is pending for this payment.
            var GuaranteePaymentAppSequences = _ContractGuaranteePaymentApprovalSequenceRepository.GetByGuaranteePaymentUserIsPending(approvalFlow.Id);

            if (GuaranteePaymentAppSequences == null)
                throw new Exception(MessageService.Message(MessageSystem.NoPendingFlux, approvalFlow.Id.ToString()));

            var userApproveCode = _approvalUserRepository.GetUserApprovalCode(ApprovalPlaceEnum.GuaranteePayment, userName);

            var guaranteePaymentAppSequence = GetContractGuaranteePaymentAppSeqByUser(GuaranteePaymentAppSequences, userName, approvalFlow.Id.ToString());

            // Example: pending rows with SeqId 1 for another user and SeqId 2 for this user. The
            // user is rejected with ThereIsaLowerSequence until step 1 is no longer pending.
            if (GuaranteePaymentAppSequences.Where(c => c.SeqId < guaranteePaymentAppSequence.SeqId).Any())
                throw new Exception(MessageService.Message(MessageSystem.ThereIsaLowerSequence));

            if (GuaranteePaymentAppSequences.Where(c => c.ApprovalSequenceId == guaranteePaymentAppSequence.ApprovalSequenceId && (c.UserName == userName || c.UserName == userApproveCode)).Any() == false)
                throw new Exception(MessageService.Message(MessageSystem.TheUserDoesNotHavePermission));
        }

        /// <summary>
        /// Takes the first row returned by GetGuaranteePaymentSequencePendings and stamps it with
        /// this user. The payment becomes Approved only when that row is the last pending one.
        /// </summary>
        private void SetApprovalFlowToApprove(ApprovalFlow approvalFlow, string userName, string comment)
        {
            var guaranteePaymentApprovalUserCode = _approvalUserRepository.GetUserApprovalCode(ApprovalPlaceEnum.GuaranteePayment, userName);

            List<ContractGuaranteePaymentApprovalSequence> guaranteePaymentAppSequences = _ContractGuaranteePaymentApprovalSequenceRepository.GetGuaranteePaymentSequencePendings(approvalFlow.Id);

            // Only the Id of the first pending row is kept; the row is fetched again by
            // GetApprovalSequenceId before it is changed.
            var id = guaranteePaymentAppSequences.FirstOrDefault().Id;

            // Example: with 3 pending rows only the row is approved and the payment keeps its
            // status. With exactly 1 pending row the else branch approves both the payment and the
            // row.
            if (guaranteePaymentAppSequences.Count > 1)
            {
                var guaranteePaymentApprSeq = GetApprovalSequenceId(id);
                guaranteePaymentApprSeq.StatusId = ContractStatusEnum.Approved.To<int>();
                guaranteePaymentApprSeq.UserName = userName;
                guaranteePaymentApprSeq.DateUpdate = DateTime.Now;
                _ContractGuaranteePaymentApprovalSequenceRepository.Update(guaranteePaymentApprSeq);
            }
            else
            {
                // The final approval also records ContractWeb as the source of the approval on the
                // payment.
                var guaranteePayment = GetContractGuaranteePayment(approvalFlow);
                guaranteePayment.StatusId = ContractStatusEnum.Approved.To<int>();
                guaranteePayment.DateUpdate = DateTime.Now;
                guaranteePayment.ApprovalByEnum=SourceApplicationEnum.ContractWeb;
                _ContractGuaranteePaymentRepository.Update(guaranteePayment);

                var guaranteePaymentApprovalSequence = GetApprovalSequenceId(id);
                guaranteePaymentApprovalSequence.StatusId = ContractStatusEnum.Approved.To<int>();
                guaranteePaymentApprovalSequence.UserName = userName;
                guaranteePaymentApprovalSequence.DateUpdate = DateTime.Now;
                _ContractGuaranteePaymentApprovalSequenceRepository.Update(guaranteePaymentApprovalSequence);
            }
        }

        private void SetApprovalFlowToDisapprove(ApprovalFlow approvalFlow, string userName, string comment)
        {
            List<ContractGuaranteePaymentApprovalSequence> guaranteePaymentAppSequences = _ContractGuaranteePaymentApprovalSequenceRepository.GetByGuaranteePaymentUserIsPending(approvalFlow.Id);

            // Disapproval closes the whole payment at once, whatever later steps remain. Only the
            // first pending sequence row is stamped with the rejecting user and the reason.
            var id = guaranteePaymentAppSequences.FirstOrDefault().Id;

            // The payment is marked Disapproved whatever its status was, with ContractWeb recorded
            // as the source, so any remaining pending rows no longer lead to an approval here.
            var guaranteePayment = GetContractGuaranteePayment(approvalFlow);
            guaranteePayment.StatusId = ContractStatusEnum.Disapproved.To<int>();
            guaranteePayment.DateUpdate = DateTime.Now;
            guaranteePayment.ApprovalByEnum = SourceApplicationEnum.ContractWeb;
            _ContractGuaranteePaymentRepository.Update(guaranteePayment);

            // The first pending row is fetched again by Id and gets Disapproved, the rejecting
            // user and the reason. No other sequence rows are changed.
            var guaranteePaymentApprovalSequence = GetApprovalSequenceId(id);
            guaranteePaymentApprovalSequence.StatusId = ContractStatusEnum.Disapproved.To<int>();
            guaranteePaymentApprovalSequence.UserName = userName;
            guaranteePaymentApprovalSequence.Reason = comment;
            guaranteePaymentApprovalSequence.DateUpdate = DateTime.Now;
            _ContractGuaranteePaymentApprovalSequenceRepository.Update(guaranteePaymentApprovalSequence);
        }
    }
}
