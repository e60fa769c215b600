using IxreNia.Domain.Billings.BillingCalculations;
using IxreNia.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;
using IxreNia.Domain.Exceptions;

namespace IxreNia.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseReprocess;

public interface IReleaseInstallmentReprocessService
{
    /// <summary>
    /// Re-runs the release of installments.
    /// </summary>
    Task<IxreNiaResultResponse> AllowBilling(
        Action<int> progressBarArgs,
        IEnumerable<DocumentToAllowDto> installmentToAllowDtos,
        BillingCalculationProcess billCalcProcess);
}
