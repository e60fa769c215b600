namespace ContractOne.Domain.Approvals;

/// <summary>
/// Persists the approval pattern header and finds the pattern in force for a place.
/// </summary>
public interface IApprovalPatternRepository
{
    void Add(ApprovalPattern approvalPattern);
    ApprovalPattern GetById(int id);
    /// <summary>
    /// The pattern of the place in force now: the one with the latest effective date not after
    /// today; null when there is none.
    /// </summary>
    ApprovalPattern GetEffectivePattern(int placeId);
}
