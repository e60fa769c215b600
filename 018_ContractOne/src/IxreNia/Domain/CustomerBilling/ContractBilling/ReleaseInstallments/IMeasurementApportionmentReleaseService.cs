using IxreNia.Domain.Billings.MeasurementApportionments;
using IxreNia.Domain.TransactionNotifications;

namespace IxreNia.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;

/// <summary>
/// Applies the result of a release save to the apportionment.
/// </summary>
public interface IMeasurementApportionmentReleaseService
{
    void UpdateByReleaseResult(MeasurementApportionment measurementApportionment, IProcessAuthorizationAlternativeReturn processAuthAlternativeReturn);
}
