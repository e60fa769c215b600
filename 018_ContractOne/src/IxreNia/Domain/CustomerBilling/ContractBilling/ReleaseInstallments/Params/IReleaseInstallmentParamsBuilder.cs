using IxreNia.Domain.Billings.BillingCalculations;
using IxreNia.Domain.Contracts.Classifications.DTOs;
using IxreNia.Domain.Settings;

namespace IxreNia.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Params;

/// <summary>
/// Fluent builder; the setters chain and Build returns the parameters.
/// </summary>
public interface IReleaseInstallmentParamsBuilder
{
    IReleaseInstallmentParams Build();

    IReleaseInstallmentParamsBuilder SetServerDate(DateTime serverDate);

    IReleaseInstallmentParamsBuilder SetSetting(Setting setting);

    IReleaseInstallmentParamsBuilder SetBillingCalculationProcess(BillingCalculationProcess billingCalculationProcess);

    IReleaseInstallmentParamsBuilder SetClassification(ClassificationAllowFutureDeliveyInvoiceDTO classificationDto);
}
