/*
 * Measurement apportionment statuses use the explicit values 1, 3, 5 and 7, so a member's position
 * does not give its value.
 */
namespace ContractOne.DI.Contracts.Billings {
    public enum MeasurementApportionmentStatusEnum {
        None = 0,
        WaitingRelease = 1,
        BillingAllowed = 3,
        PaymentProvisioned = 5,
        Canceled = 7,
    }
}
