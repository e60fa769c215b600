/*
 * Approves or disapproves contract down payments that move through an ordered sequence of approval
 * steps, and hands new documents on to the shared approval flow service. Approve and Disaprove
 * first validate every given flow against the current user's pending steps. They then process the
 * flows grouped by DocId, each group inside its own transaction from the connection control. For
 * each flow, the set methods read the pending steps and pick the step held by the user or by their
 * substitute code. They then either close only that step or also set the status of the down
 * payment itself. ApprovalFlow.Id is the key used to read both the steps and the down payment.
 */
using ContractOne.Domain;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Business_Approvals.ApprovalFlowServices;
using ContractOne.Domain.Contracts.ContractDownPayments;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Security.Settings;
using ContractOne.Domain.Services.Approvals.Documents;
using ContractOne.DI.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Business.Approvals.ApprovalFlowServices
{
    /// <summary>
    /// Its only state is the set of dependencies given to the constructor; the state of each
    /// document lives in the sequence and down payment repositories.
    /// </summary>
    public class ApprovalFlowContractDownPaymentService : IApprovalFlowContractDownPaymentService
    {
        private readonly IApprovalUserRepository _approvalUserRepository;
        /// <summary>
        /// Source of the approval step rows; its pending queries take the down payment id, alone or
        /// together with a user name or substitute code.
        /// </summary>
        private readonly IContractDownPaymentSequenceRepository _contractDownPaymentApprovalSequenceRepository;
        private readonly IContractDownPaymentRepository _contractDownPaymentRepository;
        private readonly IConnectionControl _connectionControl;
        private readonly ISettingRepository _settingRepository;
        private readonly IApprovalFlowDocService _approvalFlowDocService;
        private readonly IApprovalContractDownPaymentService _approvalContractDownPaymentService;

        public ApprovalFlowContractDownPaymentService(IApprovalUserRepository approvalUserRepository,
                                                      IContractDownPaymentSequenceRepository contractDownPaymentApprovalSequenceRepository,
                                                      IContractDownPaymentRepository contractDownPaymentRepository,
                                                      IConnectionControl connectionControl,
                                                      ISettingRepository settingRepository,
                                                      IApprovalFlowDocService approvalFlowDocService,
                                                      IApprovalContractDownPaymentService approvalContractDownPaymentService)
        {
            _approvalUserRepository = approvalUserRepository;
            _contractDownPaymentApprovalSequenceRepository = contractDownPaymentApprovalSequenceRepository;
            _contractDownPaymentRepository = contractDownPaymentRepository;
            _connectionControl = connectionControl;
            _settingRepository = settingRepository;
            _approvalFlowDocService = approvalFlowDocService;
            _approvalContractDownPaymentService = approvalContractDownPaymentService;
        }

        public DocumentApprovalException<ApprovalFlow> Approve(List<ApprovalFlow> approvalFlows, string userName, string comment)
        {
            // GroupBy is deferred and only iterated after every flow has passed validation, so one
            // invalid flow stops the whole call before any write.
            var gUpdates = approvalFlows.GroupBy(c => c.DocId);

            // Approve checks only that a step is pending and due for the user; the GetApprovalUser
            // membership check is made by Disaprove.
            foreach (var item in approvalFlows)
            {
                this.ValidIfIsPending(item, userName);
            }

            var uError = new DocumentApprovalException<ApprovalFlow>();

            foreach (var UpdateGroup in gUpdates)
            {
                // One transaction per DocId: groups committed earlier stay committed if a later
                // group throws, because only the current group is rolled back before the exception
                // is rethrown.
                using (var trans = _connectionControl.StartTrans())
                {
                    try
                    {
                        foreach (var item in UpdateGroup.ToList())
                        {
                            SetApprovalFlowToApprove(item, userName, comment);
                            uError.Success.Add(item);
                        }
                        trans.Complete();
                    }
                    catch (Exception ex)
                    {
                        // The error entry is tied to the first flow of the whole list, and the
                        // exception still propagates, so the caller sees the throw rather than
                        // this object.
                        uError.AddError(ex, approvalFlows.FirstOrDefault());
                        trans.RollBack();
                        throw;
                    }
                }
            }

            // Reached only when every group committed, so Success then holds every input flow.
            return uError;
        }

        private void CheckIfHavePermissionToAproveContract(ApprovalFlow approvalFlow, string userName)
        {
            // A null result means the repository found no approver entry for this flow and user,
            // and the document is rejected with its DocId in the message.
            var appUser = _approvalUserRepository.GetApprovalUser(approvalFlow, userName);
            if (appUser == null)
            {
                throw new Exception(MessageService.Message(MessageSystem.UserCantJudgeDocument, $"{approvalFlow.DocId}"));
            }
        }

        public List<ContractDownPaymentApprovalSequence> GetApprovalSequences(ApprovalFlow approvalFlow)
        {
            // ApprovalFlow.Id is passed as the down payment id, not DocId.
            return _contractDownPaymentApprovalSequenceRepository.GetListByContractDownPaymentId(approvalFlow.Id);
        }

        public ContractDownPaymentApprovalSequence GetApprovalSequenceId(int sequenceId)
        {
            return _contractDownPaymentApprovalSequenceRepository.GetBySequenceId(sequenceId);
        }

        public ContractDownPayment GetContractDownPayment(ApprovalFlow approvalFlow)
        {
            return _contractDownPaymentRepository.GetByKey(approvalFlow.Id);
        }

        public DocumentApprovalException<ApprovalFlow> Disaprove(List<ApprovalFlow> approvalFlows, string userName, string comment)
        {
            // With the DownPayForceDisapprovalReason setting on, an empty comment fails here with
            // the reason-specific message, before the general check below runs.
            if (_settingRepository.GetSetting().DownPayForceDisapprovalReason.IsNullToBool() && string.IsNullOrEmpty(comment))
            {
                throw new Exception(MessageService.Message(MessageSystem.RequiredReproveReason));
            }

            if (comment.IsNullorEmpty())
            {
                throw new Exception(MessageService.Message(MessageSystem.ObligatoryObservation));
            }

            var gUpdates = approvalFlows.GroupBy(c => c.DocId);
            // Disaprove checks both approver membership and step order for every flow before any
            // transaction is opened.
            foreach (var item in approvalFlows)
            {
                CheckIfHavePermissionToAproveContract(item, userName);
                ValidIfIsPending(item, userName);
            }

            var uError = new DocumentApprovalException<ApprovalFlow>();

            foreach (var UpdateGroup in gUpdates)
            {
                using (var trans = _connectionControl.StartTrans())
                {
                    try
                    {
                        foreach (var item in UpdateGroup.ToList())
                        {
                            SetApprovalFlowToDisapprove(item, userName, comment);
                            uError.Success.Add(item);
                        }
                        trans.Complete();
                    }
                    catch (Exception ex)
                    {
                        uError.AddError(ex, approvalFlows.FirstOrDefault());
                        trans.RollBack();
                        throw;
                    }
                }
            }

            return uError;
        }

        private ContractDownPaymentApprovalSequence GetContractDownPaymentAppSeqByUser(List<ContractDownPaymentApprovalSequence> guaranteePaymentAppSequences, string userName)
        {
            // The substitute code is looked up for the DownPayment place here, whereas
            // ValidIfIsPending uses the flow's own PlaceEnum for its second lookup.
            var seqUserSubstitute = _approvalUserRepository.GetUserApprovalCode(ApprovalPlaceEnum.DownPayment, userName);

            // A row matches on the user's own name or on that code; the first match in list order
            // is taken.
            var guaranteePaymentAppSequence = guaranteePaymentAppSequences.FirstOrDefault(C => C.UserName == userName || C.UserName == seqUserSubstitute);

            if (guaranteePaymentAppSequence == null)
            {
                throw new Exception(MessageService.Message(MessageSystem.NoApprovalSequence));
            }

            return guaranteePaymentAppSequence;
        }

        private void ValidIfIsPending(ApprovalFlow approvalFlow, string userName)
        {
            // A null list gives NoPendingFlux; an empty list passes this check and then fails in
            // GetContractDownPaymentAppSeqByUser with NoApprovalSequence.
            var guaranteePaymentAppSequences = _contractDownPaymentApprovalSequenceRepository.GetByDownPaymentUserIsPending(approvalFlow.Id, userName);

            if (guaranteePaymentAppSequences == null)
            {
                throw new Exception(MessageService.Message(MessageSystem.NoPendingFlux, $"{approvalFlow.Id}"));
            }

            var gpAppSequence = GetContractDownPaymentAppSeqByUser(guaranteePaymentAppSequences, userName);
            var userApproveCode = _approvalUserRepository.GetUserApprovalCode(approvalFlow.PlaceEnum, userName);

            // Order rule: another row in the list with a smaller SeqId means an earlier step is
            // still open. Example: the user's row has SeqId 2 and a row with SeqId 1 is present,
            // so ThereIsaLowerSequence is thrown.
            if (guaranteePaymentAppSequences.Where(c => c.SeqId < gpAppSequence.SeqId).Any())
            {
                throw new Exception(MessageService.Message(MessageSystem.ThereIsaLowerSequence));
            }

            // Requires a row in the same ApprovalSequenceId that is owned by the user or by the
            // code found for the flow's PlaceEnum.
            if (!guaranteePaymentAppSequences.Where(c => c.ApprovalSequenceId == gpAppSequence.ApprovalSequenceId && (c.UserName == userName || c.UserName == userApproveCode)).Any())
            {
                throw new Exception(MessageService.Message(MessageSystem.TheUserDoesNotHavePermission));
            }
        }

        private void SetApprovalFlowToApprove(ApprovalFlow approvalFlow, string userName, string comment)
        {
            // Pending steps for the whole down payment; their count decides below whether this
            // approval finishes the document.
            var guaranteePaymentApprovalSeqPending = _contractDownPaymentApprovalSequenceRepository.GetByDownPaymentIsPending(approvalFlow.Id);
            var substituteApprover = _approvalUserRepository.GetUserApprovalCode(approvalFlow.PlaceEnum, userName);
            // SeqId of the first pending row returned, used to tell whether the user's own step is
            // the one due. An empty list throws here, inside the caller's try, which rolls the
            // group back.
            int seqIdZero = guaranteePaymentApprovalSeqPending.FirstOrDefault().SeqId;

            // The user's own pending row is preferred, and the substitute code's row is the
            // fallback when the user has none. If both are missing, reading SeqId below throws.
            var guaranteePaymentApprovalSeqUserPending = _contractDownPaymentApprovalSequenceRepository.GetByDownPaymentUserIsPending(approvalFlow.Id, userName).FirstOrDefault(x => x.UserName == userName);
            if (guaranteePaymentApprovalSeqUserPending == null && substituteApprover != null)
                guaranteePaymentApprovalSeqUserPending = _contractDownPaymentApprovalSequenceRepository.GetByDownPaymentUserIsPending(approvalFlow.Id, substituteApprover).FirstOrDefault(x => x.UserName == substituteApprover);
            // When the user's own step is not the one currently due and they also hold a substitute
            // code, the substitute's step is taken instead. If the code owns no pending step, the
            // user's own step is kept.
            if (guaranteePaymentApprovalSeqUserPending.SeqId != seqIdZero && substituteApprover != null)
                guaranteePaymentApprovalSeqUserPending = _contractDownPaymentApprovalSequenceRepository.GetByDownPaymentUserIsPending(approvalFlow.Id, substituteApprover).FirstOrDefault(x => x.UserName == substituteApprover) ?? guaranteePaymentApprovalSeqUserPending;
            // Id of the chosen step row; the row is loaded again by this id before it is changed.
            int gc_approvalSeqId = guaranteePaymentApprovalSeqUserPending.Id;

            // Example: with three pending steps, two remain after this one, so only the step is
            // marked approved. With one pending step this is the last one, and the down payment is
            // approved as well.
            if (guaranteePaymentApprovalSeqPending.Count > 1)
            {
                var gpApprovalSequence = GetApprovalSequenceId(gc_approvalSeqId);
                gpApprovalSequence.StatusId = ContractStatusEnum.Approved.To<int>();
                // The acting user's name is written to the step even when the row was found
                // through the substitute code.
                gpApprovalSequence.UserName = userName;
                gpApprovalSequence.DateUpdate = DateTime.Now;
                _contractDownPaymentApprovalSequenceRepository.Update(gpApprovalSequence);
            }
            else
            {
                var g_contractPayment = GetContractDownPayment(approvalFlow);
                g_contractPayment.StatusId = ContractStatusEnum.Approved.To<int>();
                g_contractPayment.DateUpdate = DateTime.Now;
                // Records that the final decision on the down payment was made through the web
                // application.
                g_contractPayment.ApprovalByEnum = SourceApplicationEnum.ContractWeb;
                _contractDownPaymentRepository.Update(g_contractPayment);

                var gpApprovalSequence = GetApprovalSequenceId(gc_approvalSeqId);
                gpApprovalSequence.StatusId = ContractStatusEnum.Approved.To<int>();
                gpApprovalSequence.UserName = userName;
                gpApprovalSequence.DateUpdate = DateTime.Now;
                _contractDownPaymentApprovalSequenceRepository.Update(gpApprovalSequence);
            }
        }

        private void SetApprovalFlowToDisapprove(ApprovalFlow approvalFlow, string userName, string comment)
        {
            var gpApprovalSequencesPending = _contractDownPaymentApprovalSequenceRepository.GetByDownPaymentIsPending(approvalFlow.Id);
            var gpApprovalSequencesUser = _contractDownPaymentApprovalSequenceRepository.GetByDownPaymentUserIsPending(approvalFlow.Id, userName);
            var aprovalSequenceCurrent = _contractDownPaymentApprovalSequenceRepository.GetByDownPaymentUserIsPending(approvalFlow.Id, userName).FirstOrDefault(x => x.UserName == userName) ?? gpApprovalSequencesUser.FirstOrDefault();
            // The step updated is the first pending row returned for the user. The SeqId check
            // below uses the row whose UserName matches exactly, or that first row when none does.
            var gc_approvalSeqId = gpApprovalSequencesUser.FirstOrDefault().Id;

            // Example: three pending steps and a current SeqId of 2 only close this step. A
            // current SeqId of 1, or a single pending step, also disapproves the whole down
            // payment.
            if (gpApprovalSequencesPending.Count > 1 && aprovalSequenceCurrent.SeqId != 1)
            {
                var gpApprovalSequence = GetApprovalSequenceId(gc_approvalSeqId);
                gpApprovalSequence.StatusId = ContractStatusEnum.Disapproved.To<int>();
                gpApprovalSequence.UserName = userName;
                gpApprovalSequence.Reason = comment;
                gpApprovalSequence.DateUpdate = DateTime.Now;
                _contractDownPaymentApprovalSequenceRepository.Update(gpApprovalSequence);
            }
            else
            {
                // Unlike approval, a rejection at SeqId 1 ends the document even when later steps
                // are still pending.
                var g_contractPayment = GetContractDownPayment(approvalFlow);
                g_contractPayment.StatusId = ContractStatusEnum.Disapproved.To<int>();
                g_contractPayment.DateUpdate = DateTime.Now;
                g_contractPayment.ApprovalByEnum = SourceApplicationEnum.ContractWeb;
                _contractDownPaymentRepository.Update(g_contractPayment);

                var gpApprovalSequence = GetApprovalSequenceId(gc_approvalSeqId);
                gpApprovalSequence.StatusId = ContractStatusEnum.Disapproved.To<int>();
                gpApprovalSequence.UserName = userName;
                // The disapproval comment is kept on the step row in both branches, but the down
                // payment row gets only its status.
                gpApprovalSequence.Reason = comment;
                gpApprovalSequence.DateUpdate = DateTime.Now;
                _contractDownPaymentApprovalSequenceRepository.Update(gpApprovalSequence);
            }
        }

        public void SendDocToApproval(int docBaseId, int lineDoc, string userName, ContractTypeEnum contractType)
        {
            // Delegates entirely to the shared document service, passing the injected down payment
            // approval service along with the caller's arguments.
            _approvalFlowDocService.SendDocToApproval(docBaseId, lineDoc, userName, contractType, _approvalContractDownPaymentService);
        }
    }
}
