using IxreNia.Domain.Billings.BillingCalculations;
using IxreNia.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;
using IxreNia.Domain.Exceptions;

namespace IxreNia.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseSimple;

public interface IReleaseInstallmentSimpleService
{
    /// <summary>
    /// Releases installments one by one, each with its own document.
    /// </summary>
    Task<IxreNiaResultResponse> AllowBilling(Action<int> progressBarArgs, IEnumerable<DocumentToAllowDto> installmentToAllowDtos, BillingCalculationProcess billCalcProcess);
}
