using IxreNia.Domain.Billings.BillingCalculations;
using IxreNia.Domain.Billings.MeasurementApportionments;
using IxreNia.Domain.Contracts;
using IxreNia.Domain.Contracts.Classifications.DTOs;
using IxreNia.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params;
using IxreNia.Domain.Measurements;
using IxreNia.Domain.Settings;

namespace IxreNia.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders;

/// <summary>
/// All the inputs needed to build one release order.
/// </summary>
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
