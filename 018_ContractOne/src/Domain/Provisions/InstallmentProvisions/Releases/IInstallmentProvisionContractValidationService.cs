/*
 * Gets a contract for a provision release; the return type is non-nullable, so a missing contract
 * surfaces as the documented exception.
 */
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.Exceptions;

namespace ContractOne.Domain.Provisions.InstallmentProvisions.Releases;

public interface IInstallmentProvisionContractValidationService
{
    /// <exception cref="ContractNotFoundException">Contrato não encontrado.</exception>
    Contract GetValidContract(int contractId);
}
