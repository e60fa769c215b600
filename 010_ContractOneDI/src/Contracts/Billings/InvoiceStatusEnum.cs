
/*
 * Invoice statuses from Open (1) to Returned (4), with None as zero.
 */
namespace ContractOne.DI.Contracts.Billings {
    public enum InvoiceStatusEnum {
        None = 0,
        Open = 1,
        Closed = 2,
        Canceled = 3,
        Returned = 4
    }
}
