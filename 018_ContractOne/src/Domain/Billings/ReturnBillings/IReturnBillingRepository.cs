/*
 * Storage contract that only adds return billings and offers no reads.
 */
namespace ContractOne.Domain.Billings.ReturnBillings;

public interface IReturnBillingRepository
{
    void Add(ReturnBilling returnBilling);
}
