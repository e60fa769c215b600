/*
 * Measurement statuses numbered explicitly from 0 to 10; None is 0, the default value of the enum.
 */
namespace ContractOne.DI.Measurements;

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
    PreliminaryMeasurment = 9,
    WaitingRelease = 10
}
