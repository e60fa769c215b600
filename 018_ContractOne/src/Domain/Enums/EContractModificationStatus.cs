/*
 * Approval states of a contract modification; implicit values run 1 to 4 after None.
 */
namespace ContractOne.Domain.Enums
{
    public enum EContractModificationStatus
    {
        None = 0,
        PendingApproval,
        Approved,
        Disapproved,
        PendingCorrection
    }
}
