namespace ContractOne.Domain.Contracts.ContractRepresentatives;

/// <summary>
/// Loads the representative of a contract.
/// </summary>
public interface IContractRepresentativeRepository
{
    ContractRepresentative GetByContractId(int contractId);
}
