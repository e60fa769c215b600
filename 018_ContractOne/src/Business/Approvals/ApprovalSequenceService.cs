/*
 * Manages approval sequences and their approver users through two repositories, one for sequences
 * and one for approvers. Add and Update check the sequence first (not null, its own Validate, a
 * PlaceId defined in ApprovalPlaceEnum, and a non-empty approver list with no repeated UserName)
 * and throw before any write if a check fails. The sequence row is written before its approvers,
 * and its Id is then copied into each approver's SequenceId. Reads fetch the sequence rows and
 * then fill each one's Approvers with a separate query. Update reconciles the stored approvers
 * with the incoming list by Id, and Remove deletes approvers before the sequence.
 */
using ContractOne.Domain;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Approvals.ApprovalFlowModels;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Services.Approvals;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Business.Approvals
{
    public class ApprovalSequenceService : IApprovalSequenceService
    {
        private readonly IApprovalSequenceRepository _approvalSequenceRepository;
        private readonly IApprovalSequenceUserRepository _approvalSequenceUserRepository;

        public ApprovalSequenceService(IApprovalSequenceRepository approvalSequenceRepository,
                                       IApprovalSequenceUserRepository approvalSequenceUserRepository)
        {
            _approvalSequenceRepository = approvalSequenceRepository;
            _approvalSequenceUserRepository = approvalSequenceUserRepository;
        }

        /// <summary>
        /// A failing check throws before either repository is touched, so nothing is half-written.
        /// </summary>
        public void Add(ApprovalSequence approvalSequence)
        {
            if (approvalSequence == null)
            {
                throw new System.Exception(MessageService.Message(MessageSystem.InvalidApprovalSequence));
            }

            approvalSequence.Validate();

            if (!System.Enum.IsDefined(typeof(ApprovalPlaceEnum), approvalSequence.PlaceId))
            {
                throw new System.Exception(MessageService.Message(MessageSystem.InvalidApprovalPlace));
            }

            // Runs against the Approvers list passed in.
            CheckApprover(approvalSequence);

            // The sequence is stored first; its Id is read only after this call, when each
            // approver is linked to it.
            _approvalSequenceRepository.Add(approvalSequence);

            approvalSequence.Approvers.ForEach(approver =>
            {
                approver.SequenceId = approvalSequence.Id;
                AddApprover(approver);
            });
        }

        private void AddApprover(ApprovalSequenceUser approver)
        {
            approver.Validate();
            _approvalSequenceUserRepository.Add(approver);
        }

        public List<ApprovalSequence> GetAll()
        {
            var sequences = _approvalSequenceRepository.GetAll();

            // One approver query per sequence, so N sequences cost N + 1 repository calls.
            sequences.ForEach(seq =>
            {
                seq.Approvers = _approvalSequenceUserRepository.GetBySequenceId(seq.Id);
            });

            return sequences;
        }

        public List<ApprovalSequenceViewModel> GetByDocIdAndPlaceId(int docId, int placeId)
        {
            var sequences = _approvalSequenceRepository.GetByDocIdAndPlaceId(docId, placeId);

            sequences.ForEach(seq =>
            {
                // These view models are linked to approvers by ApprovalSeqId rather than by Id.
                seq.Approvers = _approvalSequenceUserRepository.GetByApprovalSeqId(seq.ApprovalSeqId);
            });

            return sequences;
        }

        public ApprovalSequence GetbyKey(int id)
        {
            var approvalSequence = _approvalSequenceRepository.GetbyKey(id);

            // A missing key throws instead of returning null, so callers never get a null
            // sequence.
            if (approvalSequence == null)
            {
                throw new System.Exception(MessageService.Message(MessageSystem.InvalidApprovalSequence));
            }

            approvalSequence.Approvers = _approvalSequenceUserRepository.GetBySequenceId(id);

            return approvalSequence;
        }

        public void Remove(ApprovalSequence approvalSequence)
        {
            // Deletes the approvers carried on the passed object, not a list reloaded from
            // storage, and deletes them before the sequence itself.
            approvalSequence.Approvers.ForEach(approver =>
            {
                _approvalSequenceUserRepository.Remove(approver);
            });

            _approvalSequenceRepository.Remove(approvalSequence);
        }

        public void Update(ApprovalSequence approvalSequence)
        {
            if (approvalSequence == null)
            {
                throw new System.Exception(MessageService.Message(MessageSystem.InvalidApprovalSequence));
            }

            approvalSequence.Validate();

            if (!System.Enum.IsDefined(typeof(ApprovalPlaceEnum), approvalSequence.PlaceId))
            {
                throw new System.Exception(MessageService.Message(MessageSystem.InvalidApprovalPlace));
            }

            CheckApprover(approvalSequence);

            _approvalSequenceRepository.Update(approvalSequence);

            // Sets SequenceId before SaveApprovers so that both updated and newly added approvers
            // point to this sequence.
            approvalSequence.Approvers.ForEach(approver =>
            {
                approver.SequenceId = approvalSequence.Id;
            });

            SaveApprovers(approvalSequence);
        }

        private void SaveApprovers(ApprovalSequence approvalSequence)
        {
            // Compares stored and incoming approvers by Id. For example, stored Ids {1, 2, 3} and
            // incoming Ids {2, 3, 7} give removals {1}, updates {2, 3} and additions {7}.
            var allApprovers = _approvalSequenceUserRepository.GetBySequenceId(approvalSequence.Id);

            var removals = allApprovers.Where(approver =>
            {
                return !approvalSequence.Approvers.Any(u => u.Id.Equals(approver.Id));
            }).ToList();

            var updates = approvalSequence.Approvers.Where(approver =>
            {
                return allApprovers.Any(u => u.Id.Equals(approver.Id));
            }).ToList();

            var addition = approvalSequence.Approvers.Where(approver =>
            {
                return !allApprovers.Any(u => u.Id.Equals(approver.Id));
            }).ToList();

            // Removals run first, then updates, then additions; each update and addition is
            // validated one at a time, so a failure leaves the earlier steps already written.
            removals.ForEach(approver =>
            {
                RemoveApprover(approver);
            });

            updates.ForEach(approver =>
            {
                UpdateApprover(approver);
            });

            addition.ForEach(approver =>
            {
                AddApprover(approver);
            });
        }

        private void RemoveApprover(ApprovalSequenceUser approver)
        {
            _approvalSequenceUserRepository.Remove(approver);
        }

        private void UpdateApprover(ApprovalSequenceUser approver)
        {
            approver.Validate();
            _approvalSequenceUserRepository.Update(approver);
        }

        /// <summary>
        /// Requires at least one incoming approver. Rejects any UserName that appears more than once,
        /// so a user can hold only one place in a sequence.
        /// </summary>
        private void CheckApprover(ApprovalSequence approvalSequence)
        {
            var allApprovers = approvalSequence.Approvers;

            if (!allApprovers.Any())
            {
                throw new System.Exception(MessageService.Message(MessageSystem.OnlyOneApproverUser));
            }

            // Groups approvers by UserName, for example u1, u2, u1 gives a group u1 with count 2,
            // so the call throws; null names fall into a single group as well.
            var duplicates = allApprovers
                            .GroupBy(c => c.UserName)
                            .Where(c => c.Count() > 1);

            if (duplicates.Any())
            {
                throw new System.Exception(MessageService.Message(MessageSystem.UniqueUserOnApprovalLevel));
            }
        }
    }
}
