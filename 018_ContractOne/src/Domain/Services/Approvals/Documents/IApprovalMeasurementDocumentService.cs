/*
 * Extends the shared approval contract with a line approval driven by an ApprovalFlow and a
 * disapproval keyed only by document id and comments.
 */
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Enums;

namespace ContractOne.Domain.Services.Approvals.Documents
{
    public interface IApprovalMeasurementDocumentService : IApprovalService
    {
        ApprovalPlaceEnum Place { get; }
        void SetLineToApproved(ApprovalFlow approvalFlow);
        void SetLineToDisaprove(int docId, string comments);
    }
}
