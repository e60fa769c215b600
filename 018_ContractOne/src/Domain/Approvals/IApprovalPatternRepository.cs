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
    List<ApprovalPattern> GetAll();
    ApprovalPattern First();
    ApprovalPattern Last();
    /// <summary>
    /// The pattern with the next (or previous) Id; null at either end.
    /// </summary>
    ApprovalPattern Next(int id);
    ApprovalPattern Previous(int id);
    void Update(ApprovalPattern approvalPattern);
    void remove(ApprovalPattern approvalPattern);
    /// <summary>
    /// Runs the criterion against the purchase requests; throws when it is no valid query.
    /// </summary>
    void ValidateQuery(string criterion);
    /// <summary>
    /// True when the purchase request with that Id meets the criterion.
    /// </summary>
    bool ValidateDocumentQuery(string criterion, int documentId);
}
