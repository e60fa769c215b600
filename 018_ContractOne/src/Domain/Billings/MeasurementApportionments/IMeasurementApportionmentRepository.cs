/*
 * Storage contract for measurement apportionments: reads by id, id set, billing, contract or
 * measurement, a yes/no check for apportionments waiting release on a measurement, add and update,
 * and a separate update named for provisioning an allowed apportionment that returns an int.
 */
namespace ContractOne.Domain.Billings.MeasurementApportionments;

public interface IMeasurementApportionmentRepository
{
    MeasurementApportionment Get(int id);
    List<MeasurementApportionment> GetByIds(IEnumerable<int> ids);
    List<MeasurementApportionment> GetByBillingId(int billingId);
    List<MeasurementApportionment> GetByContractId(int contractId);
    List<MeasurementApportionment> GetByMeasurementId(int measurementId);
    int GetInvoiceLinkedOnMeasurementApportionment(int measurementApportionmentId);
    bool ExistMeasurementApportionmentWaitingRelease(int measurementId);
    void Add(MeasurementApportionment measurementApportionment);
    void Update(MeasurementApportionment measurementApportionment);
    int UpdateToProvisionAllowedMeasurementApportionment(MeasurementApportionment measurementApportionment);
}
