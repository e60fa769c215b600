/*
 * Declares one operation that saves measurement apportionment history from a context.
 */
namespace ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Hists;

public interface IMeasurementApportionmentHistPersistenceService
{
    void SaveHist(SaveMeasurementApportionmentHistContext context);
}
