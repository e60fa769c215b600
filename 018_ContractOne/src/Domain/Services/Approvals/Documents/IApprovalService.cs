/*
 * The common approval contract: a Place value, document status setters keyed by document id and
 * user name, and lookups for the company id, the total for approval and a line quantity. The
 * additive, down-payment, measurement-document and measurement approval interfaces extend it.
 */
using ContractOne.Domain.Enums;

namespace ContractOne.Domain.Services.Approvals.Documents
{
    public interface IApprovalService
    {
        ApprovalPlaceEnum Place { get; }

        void SetDocToApproved(int docBaseId, string userName, string comments);
        void SetDocToDisaproved(int docBaseId, string userName, string comments);
        void SetDocToInApproving(int docId, string userName);
        int GetCompanyId(int docId);
        decimal GetTotalForAprove(int docBaseId);
        decimal GetQuanity(int docLineId);
    }
}
