/*
 * Builds a measurement from an installment provision release context.
 */
using ContractOne.Domain.Measurements;

namespace ContractOne.Domain.Provisions.InstallmentProvisions.Releases;

public interface IInstallmentProvisionMeasurementCreateService
{
    Measurement CreateMeasurement(InstallmentProvisionReleaseContext context);
}
