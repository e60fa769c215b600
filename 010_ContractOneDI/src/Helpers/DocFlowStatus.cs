using ContractOne.DI.Approvals;

namespace ContractOne.DI.Helpers
{
    /// <summary>
    /// The approval states of a document's flow rows (ApprovalFlow.StatusId) that DataTableFormat groups on.
    /// </summary>
    public enum DocFlowStatus
    {
        WaitingApproval = ApprovalFlowStatusEnum.Pending,
        Approved = ApprovalFlowStatusEnum.Approve
    }
}
