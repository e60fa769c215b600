/*
 * Returns the installment provisions that match an InstallmentProvisionFilter.
 */
namespace ContractOne.Domain.Provisions.InstallmentProvisions;

public interface IInstallmentProvisionQueryService
{
    List<InstallmentProvisionDto> GetInstallmentProvisions(InstallmentProvisionFilter filter);
}
