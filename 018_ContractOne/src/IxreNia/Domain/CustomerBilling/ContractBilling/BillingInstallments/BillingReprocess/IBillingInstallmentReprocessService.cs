using IxreNia.Domain.Exceptions;

namespace IxreNia.Domain.CustomerBilling.ContractBilling.BillingInstallments.BillingReprocess;

public interface IBillingInstallmentReprocessService
{
    /// <summary>
    /// Rebills earlier billing runs identified only by their ids.
    /// </summary>
    Task<IxreNiaResultResponse> Bill(Action<int> progressBarArgs, IEnumerable<int> billingIds);
}
