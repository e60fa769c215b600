/*
 * Provision data by filter: open installments, and calculation lines, each query taking the same
 * filter type.
 */
namespace ContractOne.Domain.Provisions.InstallmentProvisions;

public interface IInstallmentProvisionRepository
{
    List<InstallmentProvisionDto> GetOpenInstallments(InstallmentProvisionFilter filter);
    List<CalculationLineProvisionDto> GetCalculationLines(InstallmentProvisionFilter filter);
}
