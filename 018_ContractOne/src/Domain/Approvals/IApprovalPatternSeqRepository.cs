/*
 * Declares the single operation that stores an approval pattern sequence record.
 */
namespace ContractOne.Domain.Approvals;

public interface IApprovalPatternSeqRepository
{
    void Add(ApprovalPatternSeq approvalPatternSeq);
}
