namespace ContractOne.Domain.Approvals;

/// <summary>
/// Persists the approval pattern header.
/// </summary>
public interface IApprovalPatternRepository
{
    void Add(ApprovalPattern approvalPattern);
}
