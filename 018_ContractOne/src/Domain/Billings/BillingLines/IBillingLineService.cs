/*
 * Declares billing line get, list, add and update, plus building a billing line from a single
 * measurement apportionment.
 */
using ContractOne.Domain.Billings.MeasurementApportionments;

namespace ContractOne.Domain.Billings.BillingLines;

    public interface IBillingLineService
    {
        BillingLine Get(int id);
        List<BillingLine> GetByBillingId(int billingId);
        void Add(BillingLine billingLine);
        void Update(BillingLine billingLine);
        BillingLine CreateBillingLineByMeasurementApportionment(MeasurementApportionment msrApportionment);
    }
