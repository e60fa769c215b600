/*
 * Stores approval pattern sequence users and looks up a user's approval code for a place.
 */
namespace ContractOne.Domain.Approvals;

public interface IApprovalPatternSeqUserRepositoy
{
    void Add(ApprovalPatternSeqUser approvalPatternSeqUser);
    string GetUserApprovalCode(ApprovalPlaceEnum place, string userCode);
}
