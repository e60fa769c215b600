/*
 * Declares a fluent builder for IReleaseOrderParams, with one setter for each of the nine
 * properties. Each setter returns the builder, so a group service can receive the builder partly
 * filled and add values before Build.
 */
using ContractOne.Domain.Billings.BillingCalculations;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.Classifications.DTOs;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Settings;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders
{
    public interface IReleaseOrderParamsBuilder
    {
        /// <summary>
        /// Returns the assembled parameters as properties that have getters only.
        /// </summary>
        IReleaseOrderParams Build();

        IReleaseOrderParamsBuilder SetMsrApportionment(MeasurementApportionment msrApportionment);

        IReleaseOrderParamsBuilder SetMeasurement(Measurement measurement);

        IReleaseOrderParamsBuilder SetContract(Contract contract);

        IReleaseOrderParamsBuilder SetSetting(Setting setting);

        IReleaseOrderParamsBuilder SetBillingCalcParams(IBillingCalcParams billingCalcParams);

        /// <summary>
        /// Sets BplId on the release order params, apart from the bplId held by any
        /// IBillingCalcParams given to SetBillingCalcParams.
        /// </summary>
        IReleaseOrderParamsBuilder SetBplId(int bplId);

        IReleaseOrderParamsBuilder SetServerDate(DateTime serverDate);

        IReleaseOrderParamsBuilder SetBillingCalculationProcess(BillingCalculationProcess billingCalculationProcess);

        /// <summary>
        /// Fills the ClassificationDto property.
        /// </summary>
        IReleaseOrderParamsBuilder SetClassification(ClassificationAllowFutureDeliveyInvoiceDTO classificationDto);
    }
}
