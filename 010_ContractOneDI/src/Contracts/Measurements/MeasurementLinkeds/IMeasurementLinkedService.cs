/*
 * Declares the operations for linking billing calculations to a destination measurement and for
 * changing the state of every measurement linked to one destination measurement id.
 */
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
using ContractOne.DI.Measurements;

namespace ContractOne.DI.Contracts.Measurements.MeasurementLinkeds
{
    public interface IMeasurementLinkedService
    {
        List<MeasurementLinked> GetMeasurementLinkedsByMsrDestId(int destMeasurementId);
        void SaveMeasurementLinked(IEnumerable<BillingCalculation> billCalcs, Measurement measurementDest);
        void SetMeasurementsBillingAllowed(int destMeasurementId);
        void SetMeasurementsProvisioned(int destMeasurementId);
        void SetMeasurementsApprove(int destMeasurementId);
    }
}
