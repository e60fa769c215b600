/*
 * Declares a fluent builder for IReleaseInstallmentParams. Each setter returns the builder so that
 * calls chain before Build, and SetClassification fills the ClassificationDto property.
 */
using ContractOne.Domain.Billings.BillingCalculations;
using ContractOne.Domain.Contracts.Classifications.DTOs;
using ContractOne.Domain.Settings;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Params;

public interface IReleaseInstallmentParamsBuilder
{
    /// <summary>
    /// Returns the parameters as properties that have getters only.
    /// </summary>
    IReleaseInstallmentParams Build();

    IReleaseInstallmentParamsBuilder SetServerDate(DateTime serverDate);

    IReleaseInstallmentParamsBuilder SetSetting(Setting setting);

    IReleaseInstallmentParamsBuilder SetBillingCalculationProcess(BillingCalculationProcess billingCalculationProcess);

    IReleaseInstallmentParamsBuilder SetClassification(ClassificationAllowFutureDeliveyInvoiceDTO classificationDto);
}
