/*
 * Exposes only the single-representative lookup by contract id.
 */
namespace ContractOne.Domain.Contracts.ContractRepresentatives;

public interface IContractRepresentativeService
{
    ContractRepresentative GetByContractId(int contractId);
}
