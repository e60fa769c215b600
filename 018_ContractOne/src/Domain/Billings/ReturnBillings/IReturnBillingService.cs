/*
 * Creates return billings for a set of billing ids and reports progress as ints through the
 * callback.
 */
namespace ContractOne.Domain.Billings.ReturnBillings;

public interface IReturnBillingService
{
    void CreateReturnBilling(IEnumerable<int> billingIds, Action<int> progressBarArgs);
}
