/*
 * Approval request decision: pending is 0, approved is 1 and not approved is 2.
 */
namespace ContractOne.Domain.Enums
{
    public enum BoApprovalRequestDecisionEnum
    {
        ardPending,
        ardApproved,
        ardNotApproved
    }
}
