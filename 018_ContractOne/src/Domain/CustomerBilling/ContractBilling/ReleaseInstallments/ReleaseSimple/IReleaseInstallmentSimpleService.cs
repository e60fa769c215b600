/*
 * Declares the simple release entry point. Its AllowBilling matches the release strategy
 * signature, so an implementation can sit behind a strategy.
 */
using ContractOne.Domain.Billings.BillingCalculations;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;
using ContractOne.Domain.Exceptions;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseSimple;

public interface IReleaseInstallmentSimpleService
{
    Task<ContractOneResultResponse> AllowBilling(Action<int> progressBarArgs, IEnumerable<DocumentToAllowDto> installmentToAllowDtos, BillingCalculationProcess billCalcProcess);
}
