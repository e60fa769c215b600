/*
 * Declares one operation that saves measurement history from a context.
 */
namespace ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseMeasurements.Hists;

public interface IMeasurementHistPersistenceService
{
    void SaveHist(SaveMeasurementHistContext context);
}
