/*
 * Pre-invoice statuses from Pending (1) to Closed (5); None is zero.
 */
namespace ContractOne.DI.Contracts.Billings.Domain {
    public enum PreInvoiceStatusEnum {
        None = 0,
        Pending = 1,
        Approved = 2,
        Disapproved = 3,
        Canceled = 4,
        Closed = 5
    }
}
