/*
 * Batch number direction: In is 0 and Outbox is 1, by implicit values.
 */
namespace ContractOne.Domain.Sbo.BatchNumbers;

public enum BatchNumberDirectionType
{
    In,
    Outbox
}
