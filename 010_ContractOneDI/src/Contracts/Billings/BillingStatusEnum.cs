
/*
 * Billing statuses with explicit, gapped values; Authorized reuses PaymentProvisioned's value 5,
 * so the two cannot be told apart at runtime.
 */
namespace ContractOne.DI.Contracts.Billings {
    public enum BillingStatusEnum {
        None = 0,
        WaitingBilling = 1,
        PaymentProvisioned = 5,
        Canceled = 6,
        Authorized = PaymentProvisioned
    }
}
