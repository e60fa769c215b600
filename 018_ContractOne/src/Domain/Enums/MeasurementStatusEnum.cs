/*
 * States of a measurement, from pending document through approval and payment provisioning to
 * billing allowed, each explicitly numbered.
 */
namespace ContractOne.Domain.Enums
{
    public enum MeasurementStatusEnum
    {
        None = 0,
        PendingDocument = 1,
        PendingApproved = 2,
        Disapproved = 3,
        Approved = 4,
        PaymentProvisioned = 5,
        Canceled = 6,
        PendingCorrection = 7,
        BillingAllowed = 8,
    }
}
