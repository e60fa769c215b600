namespace ContractOne.Domain.Enums
{
    /// <summary>
    /// Implicit numbering: BySeq is 0 and therefore the default for an unassigned value.
    /// </summary>
    public enum ApprovalRangeTypeEnum
    {
        BySeq,
        Approve,
        Disaprove,
        // the older name of the range that goes through its levels in sequence
        INTELIGENTE = BySeq,
        // the name the document approval uses for it: no automatic decision, the levels decide
        NoPermitted = BySeq
    }
}
