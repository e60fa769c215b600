using System;

namespace ContractOne.Domain.Enums
{
    /// <summary>
    /// SendToApprovalFlow is 0, so an unset or default value means the request goes to the approval
    /// flow.
    /// </summary>
    [Flags]
    public enum ApprovalRangeDecisionEnum : byte
    {
        SendToApprovalFlow = 0,
        Approve = 1,
        Disapprove = 2,
        // the names the older approval range uses
        APROVACAO_EM_FLUXO = SendToApprovalFlow,
        APROVAR_E_FINALIZAR = Approve
    }
}
