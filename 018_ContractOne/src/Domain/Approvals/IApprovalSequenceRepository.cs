/*
 * Declares storage for ApprovalSequence, with add, remove, update, fetch by key and list all.
 * GetByDocIdAndPlaceId returns ApprovalSequenceViewModel objects rather than entities. Both that
 * method and the place-only list take the place as a plain int.
 */
using ContractOne.Domain.Approvals.ApprovalFlowModels;
using System.Collections.Generic;

namespace ContractOne.Domain.Approvals
{
    public interface IApprovalSequenceRepository
    {
        void Add(ApprovalSequence approvalSequence);
        void Remove(ApprovalSequence approvalSequence);
        void Update(ApprovalSequence approvalSequence);

        ApprovalSequence GetbyKey(int id);

        List<ApprovalSequence> GetAll();
        List<ApprovalSequenceViewModel> GetByDocIdAndPlaceId(int docId, int placeId);

        List<ApprovalSequence> GetListByApprovalSequenceByPlaceId(int placeId);

    }
}
