/*
 * Declares the single operation that stores an approval pattern range record.
 */
namespace ContractOne.Domain.Approvals;

public interface IApprovalPatternRangeRepository
{
    void Add(ApprovalPatternRange approvalPatternRange);
}
