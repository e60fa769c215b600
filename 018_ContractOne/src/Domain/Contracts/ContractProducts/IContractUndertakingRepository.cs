/*
 * Storage contract for contract undertakings: fetch by id, list a contract's undertakings or only
 * their ids, add and update.
 */
namespace ContractOne.Domain.Contracts.ContractProducts;

public interface IContractUndertakingRepository
{
    ContractUndertaking Get(int id);
    List<ContractUndertaking> GetByContractId(int contractId);
    List<int> GetContractUndertakingIdsByContractId(int contractId);
    void Add(ContractUndertaking contractUndertaking);
    void Update(ContractUndertaking contractUndertaking);
}
