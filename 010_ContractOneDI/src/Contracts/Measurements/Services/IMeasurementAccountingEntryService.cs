/*
 * Declares one operation that creates an accounting entry for a measurement only when one is
 * needed.
 */
using ContractOne.DI.Measurements;

namespace ContractOne.DI.Contracts.Measurements.Services;
public interface IMeasurementAccountingEntryService
{
    void GenerateAccountingEntryIfNeed(Measurement measurement);
}
