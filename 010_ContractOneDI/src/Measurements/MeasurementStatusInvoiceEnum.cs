/*
 * Invoice statuses for measurements, from None = 0 through Closed = 5.
 */
namespace ContractOne.DI.Measurements;

public enum MeasurementStatusInvoiceEnum
{
    None = 0,
    Pending = 1,
    Approved = 2,
    Disapproved = 3,
    Canceled = 4,
    Closed = 5,
}
