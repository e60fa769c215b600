/*
 * Declares updating a measurement apportionment from the process authorization return of a
 * release.
 */
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.TransactionNotifications;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;

public interface IMeasurementApportionmentReleaseService
{
    void UpdateByReleaseResult(MeasurementApportionment measurementApportionment, IProcessAuthorizationAlternativeReturn processAuthAlternativeReturn);
}
