/*
 * Declares persistence for approval sequences and a query that returns view models for a document
 * id within an approval place id.
 */
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Approvals.ApprovalFlowModels;

namespace ContractOne.Domain.Services.Approvals;

public interface IApprovalSequenceService
{
    void Add(ApprovalSequence approvalSequence);

    void Remove(ApprovalSequence approvalSequence);

    void Update(ApprovalSequence approvalSequence);

    ApprovalSequence GetbyKey(int id);

    List<ApprovalSequence> GetAll();

    List<ApprovalSequenceViewModel> GetByDocIdAndPlaceId(int docId, int placeId);
}
