using IxreNia.Domain.Billings.BillingCalculations;
using IxreNia.Domain.Contracts.Classifications.DTOs;
using IxreNia.Domain.Settings;

namespace IxreNia.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Params;

/// <summary>
/// Read-only values for one release run.
/// </summary>
public interface IReleaseInstallmentParams
{
    DateTime ServerDate { get; }
    Setting Setting { get; }
    BillingCalculationProcess BillingCalculationProcess { get; }
    ClassificationAllowFutureDeliveyInvoiceDTO ClassificationDto { get; }
}
