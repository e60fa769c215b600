namespace ContractOne.Domain.Enums
{
    /// <summary>
    /// Status of a purchase document as the document queries give it (StatusDoc): a document's own
    /// status, or for a draft the status of its approval.
    /// </summary>
    public static class DocumentStatus
    {
        public const string Open = "O";
        public const string Cancelled = "C";
        public const string Pending = "W";
        public const string Rejected = "N";
        public const string Approved = "Y";
    }
}
