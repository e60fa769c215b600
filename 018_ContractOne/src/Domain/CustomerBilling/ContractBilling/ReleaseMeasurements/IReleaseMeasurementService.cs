/*
 * Declares releasing measurements for billing, with the same progress callback, documents and
 * calculation process that the installment release services take.
 */
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;
using ContractOne.Domain.Exceptions;
using ContractOne.Domain.Billings.BillingCalculations;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseMeasurements;

public interface IReleaseMeasurementService
{
    Task<ContractOneResultResponse> AllowBill(
        Action<int> progressBarArgs,
        IEnumerable<DocumentToAllowDto> documentToAllowDtos,
        BillingCalculationProcess billCalcProcess);
}
