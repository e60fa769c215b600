namespace ContractOne.DI.Contracts {

    /// <summary>
    /// Values are explicit and stored. Draft was appended as 11 rather than placed first, so order
    /// does not follow the workflow.
    /// </summary>
    public enum ContractStatusEnum {
        None = 0,
        PendingApproval = 1,
        Approved = 2,
        Disapproved = 3,
        Active = 4,
        Canceled = 5,
        Closed = 6,
        /// <summary>
        /// The comment keeps the longer name this state stands for.
        /// </summary>
        PaymentProvisioned = 7, //AdvancePaymentProvisioned
        Blocked = 8,
        PendingCorrection = 9,
        Disagreement = 10,
        Draft = 11,
        // The same statuses by the names some callers use (pending additives, contracts whose distribution values are readjusted).
        PendenteAprovacao = PendingApproval,
        Pendente = PendingCorrection,
        Confirmado = Active,
    }
}
