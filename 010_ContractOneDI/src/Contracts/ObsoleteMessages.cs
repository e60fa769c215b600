namespace ContractOne.DI.Contracts
{
    /// <summary>
    /// Texts of the [Obsolete] marks on contract line fields kept for old data: the cost centres now
    /// come from the line's apportionments and the participation from its distribution values.
    /// </summary>
    public static class ObsoleteMessages
    {
        public const string OcrCodeMessage = "Use the line's Apportionments for the cost centres.";
        public const string ParticipationPercentMessage = "Use the line's DistributionValues for the participation.";
        public const string ByParticipationMessage = "Use the line's DistributionValues for the participation.";
        public const string GuaranteedSeqMessage = "Kept for the lines that still carry it.";
    }
}
