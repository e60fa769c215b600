/*
 * Status of a contract modification, and the kind of document each modification line refers to.
 */
namespace ContractOne.DI.Contracts.ContractModifications
{
    public enum EContractModificationStatus
    {
        None,
        PendingApproval,
        Approved,
        Disapproved,
        PendingCorrection,
        /// <summary>
        /// Pending and Reproved are aliases for PendingApproval (1) and Disapproved (3), so a
        /// switch cannot use both names of a pair.
        /// </summary>
        Pending = PendingApproval,
        Reproved = Disapproved
    }

    public enum EContractModificationPlace
    {
        None,
        ServiceAdditive,
        ReadjustAdditive,
        DateAdditive,
        Disagreement,
    }
}
