/*
 * Declares read-only parameters for releasing installments. IReleaseInstallmentParamsBuilder
 * supplies them, with one setter for each of the four properties.
 */
using ContractOne.Domain.Billings.BillingCalculations;
using ContractOne.Domain.Contracts.Classifications.DTOs;
using ContractOne.Domain.Settings;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Params;

public interface IReleaseInstallmentParams
{
    DateTime ServerDate { get; }
    Setting Setting { get; }
    BillingCalculationProcess BillingCalculationProcess { get; }
    ClassificationAllowFutureDeliveyInvoiceDTO ClassificationDto { get; }
}
