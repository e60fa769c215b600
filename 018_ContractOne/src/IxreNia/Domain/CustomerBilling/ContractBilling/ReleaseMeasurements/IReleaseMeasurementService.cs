using IxreNia.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;
using IxreNia.Domain.Exceptions;
using IxreNia.Domain.Billings.BillingCalculations;

namespace IxreNia.Domain.CustomerBilling.ContractBilling.ReleaseMeasurements;

public interface IReleaseMeasurementService
{
    /// <summary>
    /// Releases measurements under the billing calculation process.
    /// </summary>
    Task<IxreNiaResultResponse> AllowBill(
        Action<int> progressBarArgs,
        IEnumerable<DocumentToAllowDto> documentToAllowDtos,
        BillingCalculationProcess billCalcProcess);
}
