/*
 * Copies the outcome of an authorization step onto a measurement apportionment (its pre-invoice
 * status and sales order document entry), marks the apportionment as allowed for billing, and
 * hands it to the apportionment service to be updated.
 */
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.TransactionNotifications;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;

public class MeasurementApportionmentReleaseService : IMeasurementApportionmentReleaseService
{
  private readonly IMeasurementApportionmentService _measurementApportionmentService;

  public MeasurementApportionmentReleaseService(IMeasurementApportionmentService measurementApportionmentService)
  {
    _measurementApportionmentService = measurementApportionmentService;
  }

  public void UpdateByReleaseResult(MeasurementApportionment measurementApportionment, IProcessAuthorizationAlternativeReturn processAuthAlternativeReturn)
  {
    measurementApportionment.PreInvoiceStatusEnum = processAuthAlternativeReturn.PreInvoiceStatusEnum;
    measurementApportionment.SalesOrderDocEntry = processAuthAlternativeReturn.DocEntry;

    // The status is set before Update so that the new fields and the allowed status are persisted
    // in the same call.
    measurementApportionment.SetStatusBillingAllowed();

    _measurementApportionmentService.Update(measurementApportionment);
  }
}
