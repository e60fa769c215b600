using IxreNia.Domain.Billings.BillingCalculations;
using IxreNia.Domain.Billings.MeasurementApportionments;
using IxreNia.Domain.Contracts;
using IxreNia.Domain.Contracts.Classifications.DTOs;
using IxreNia.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params;
using IxreNia.Domain.Measurements;
using IxreNia.Domain.Settings;

namespace IxreNia.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders
{
    /// <summary>
    /// Fluent builder for release order parameters.
    /// </summary>
    public interface IReleaseOrderParamsBuilder
    {
        IReleaseOrderParams Build();

        IReleaseOrderParamsBuilder SetMsrApportionment(MeasurementApportionment msrApportionment);

        IReleaseOrderParamsBuilder SetMeasurement(Measurement measurement);

        IReleaseOrderParamsBuilder SetContract(Contract contract);

        IReleaseOrderParamsBuilder SetSetting(Setting setting);

        IReleaseOrderParamsBuilder SetBillingCalcParams(IBillingCalcParams billingCalcParams);

        IReleaseOrderParamsBuilder SetBplId(int bplId);

        IReleaseOrderParamsBuilder SetServerDate(DateTime serverDate);

        IReleaseOrderParamsBuilder SetBillingCalculationProcess(BillingCalculationProcess billingCalculationProcess);

        IReleaseOrderParamsBuilder SetClassification(ClassificationAllowFutureDeliveyInvoiceDTO classificationDto);
    }
}
