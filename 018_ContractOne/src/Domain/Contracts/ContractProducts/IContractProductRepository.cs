/*
 * Storage contract for contract products: fetch by id, list all, list by contract undertaking id,
 * add and update.
 */
namespace ContractOne.Domain.Contracts.ContractProducts;

public interface IContractProductRepository
{
    ContractProduct Get(int id);
    List<ContractProduct> GetAll();
    List<ContractProduct> GetByContractUndertakingId(int contractUndertakingId);
    void Add(ContractProduct contractProduct);
    void Update(ContractProduct contractProduct);
}
