/*
 * Adds line-level disapprove and approve calls to the shared approval contract, keyed by document
 * id, line id and user name; approval also takes the approved quantity.
 */
using ContractOne.Domain.Enums;

namespace ContractOne.Domain.Services.Approvals.Documents
{
    public interface IApprovalContractDownPaymentService : IApprovalService
    {
        ApprovalPlaceEnum Place { get; }

        void SetLineToDisaprove(int docId, int doLineId, string userName, string message);

        void SetLineToApproved(int docId, int odcLineId, decimal quantityApproved, string userName, string comments);
    }
}
