/*
 * States of an installment: open, closed or canceled, with None as zero.
 */
namespace ContractOne.Domain.Enums
{
    public enum InstallmentStatusEnum
    {
        None = 0,
        Open = 1,
        Closed = 2,
        Canceled = 3
    }
}
