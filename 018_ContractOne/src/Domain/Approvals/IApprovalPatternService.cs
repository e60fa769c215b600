/*
 * Declares the service adding an approval pattern and its parts: ranges, sequences and sequence
 * users, one call per record kind.
 */
namespace ContractOne.Domain.Approvals;

public interface IApprovalPatternService
{
    void AddApprovalPattern(ApprovalPattern appPatternSource);
    void AddApprovalPatternRange(ApprovalPatternRange approvalPatternRange);
    void AddApprovalPatternSeq(ApprovalPatternSeq approvalPatternSeq);
    void AddApprovalPatternSeqUser(ApprovalPatternSeqUser approvalPatternSeqUser);
}
