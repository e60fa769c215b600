/*
 * Declares billing persistence: get, add, update, fetch waiting billings by Id list, and a
 * measurement's non-canceled billings except one.
 */
using ContractOne.Domain.Billings.BillingLines;

namespace ContractOne.Domain.Billings;

public interface IBillingRepository
{
    Billing Get(int id);
    void Add(Billing billing);
    void Update(Billing billing);
    List<Billing> GetWaitingBilling(IEnumerable<int> ids);
    List<Billing> GetNotCanceledByMeasurementId(int measurementId, int billingIdToIgnore);
}
