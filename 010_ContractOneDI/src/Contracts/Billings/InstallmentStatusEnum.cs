
/*
 * Installment statuses; Cancelled and Canceled are two spellings of the same value, 3.
 */
namespace ContractOne.DI.Contracts.Billings {
    public enum InstallmentStatusEnum {
        None = 0,
        Open = 1,
        Closed = 2,
        Canceled = 3,
        Cancelled = Canceled
    }
}
