/*
 * Declares reprocessing of billings picked by id, reporting progress through an integer callback
 * and returning a result response.
 */
using ContractOne.Domain.Exceptions;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.BillingReprocess;

public interface IBillingInstallmentReprocessService
{
    Task<ContractOneResultResponse> Bill(Action<int> progressBarArgs, IEnumerable<int> billingIds);
}
