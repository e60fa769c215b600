/*
 * Declares the read-only parameter set for creating a release order document. BplId is held here
 * separately from the BplId inside BillingCalcParams. The builder fills each of them through its
 * own setter.
 */
using ContractOne.Domain.Billings.BillingCalculations;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.Classifications.DTOs;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Settings;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders;

public interface IReleaseOrderParams
{
    MeasurementApportionment MsrApportionment { get; }
    Measurement Measurement { get; }
    Contract Contract { get; }
    Setting Setting { get; }
    IBillingCalcParams BillingCalcParams { get; }
    int BplId { get; }
    DateTime ServerDate { get; }
    BillingCalculationProcess BillingCalculationProcess { get; }
    ClassificationAllowFutureDeliveyInvoiceDTO ClassificationDto { get; }
}
