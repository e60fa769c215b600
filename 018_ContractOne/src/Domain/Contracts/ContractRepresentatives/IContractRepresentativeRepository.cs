/*
 * Storage contract for contract representatives. GetByContractId returns a single representative;
 * GetAllContractRepresentativesByContractId returns a list for the same contract. Also declares
 * add, update and remove.
 */
namespace ContractOne.Domain.Contracts.ContractRepresentatives;

public interface IContractRepresentativeRepository
{
    ContractRepresentative GetByContractId(int contractId);
    List<ContractRepresentative> GetAllContractRepresentativesByContractId(int contractId);
    void Add(ContractRepresentative contractRepresentative);
    void Update(ContractRepresentative contractRepresentative);
    void Remove(ContractRepresentative contractRepresentative);
}
