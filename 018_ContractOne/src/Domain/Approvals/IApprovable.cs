/*
 * Declares three approval contracts: a per-user permission check paired with an approve action, a
 * per-user ApprovalDocument lookup, and line status setters whose line type T each implementer
 * picks.
 */
namespace ContractOne.Domain.Approvals
{
    public interface IApprovable
    {
        bool IsAlowedToApprove(int userId);
        void Approve(int userId);
    }

    public interface IApprovalDocument{
        ApprovalDocument GetApprovalDocument(int UserId);
    }

    public interface IApprovalDocumentLine<T>
    {
        void SetAllLinesToApprove(int documentId, string message);
        void SetLineToDisaprove(int documentId, int lineId, string userName, string message);
        void SetLineToPending(T lines);
        void SetLineToApproved(T lines, decimal quantityApproved, string userName, string message);
        void SetLineToRequestCorrection(T lines, string userName, string comment);
        void SetLineToCancel(T lines);
    }
}
