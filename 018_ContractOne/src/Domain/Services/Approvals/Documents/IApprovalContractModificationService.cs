/*
 * A standalone approval contract, not derived from IApprovalService: a Place plus line approval
 * and disapproval keyed by document id.
 */
using ContractOne.Domain.Enums;

namespace ContractOne.Domain.Services.Approvals.Documents
{
    public interface IApprovalContractModificationService
    {
        ApprovalPlaceEnum Place { get; }

        void SetLineToApproved(int docId, string userName);

        void SetLineToDisaprove(int docId, string comments);
    }
}
