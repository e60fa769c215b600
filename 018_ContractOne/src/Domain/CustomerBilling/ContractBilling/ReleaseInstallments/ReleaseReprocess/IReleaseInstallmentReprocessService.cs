/*
 * Declares reprocessing of a release over documents to allow. Its AllowBilling signature matches
 * the simple release service and the release strategy.
 */
using ContractOne.Domain.Billings.BillingCalculations;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;
using ContractOne.Domain.Exceptions;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseReprocess;

public interface IReleaseInstallmentReprocessService
{
    Task<ContractOneResultResponse> AllowBilling(
        Action<int> progressBarArgs,
        IEnumerable<DocumentToAllowDto> installmentToAllowDtos,
        BillingCalculationProcess billCalcProcess);
}
