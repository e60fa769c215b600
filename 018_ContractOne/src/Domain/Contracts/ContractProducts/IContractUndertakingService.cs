/*
 * Service mirror of the undertaking repository, plus SetProductsAvailable keyed by undertaking id;
 * IContractService declares a method of the same name keyed by contract id.
 */
namespace ContractOne.Domain.Contracts.ContractProducts;

public interface IContractUndertakingService
{
    ContractUndertaking Get(int id);
    List<ContractUndertaking> GetByContractId(int contractId);
    List<int> GetContractUndertakingIdsByContractId(int contractId);
    void Add(ContractUndertaking contractUndertaking);
    void Update(ContractUndertaking contractUndertaking);
    void SetProductsAvailable(int contractUndertakingId);
}
