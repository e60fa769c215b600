/*
 * Wraps billing-line storage and adds the creation of a BillingLine from a
 * MeasurementApportionment. Get, Add and Update match the repository signatures.
 */
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Contracts.Billings.BillingTypes;
using ContractOne.Domain.Services.Measurements;

namespace ContractOne.Domain.Contracts.Billings.BillingLines
{
    public interface IBillingLineService
    {
        BillingLine Get(int id);

        void Add(BillingLine billingLine);
        void Update(BillingLine billingLine);
        BillingLine CreateBillingLineByMeasurementApportionment(MeasurementApportionment msrApportionment);
    }
}
