/*
 * Service mirror of the product repository, minus GetAll.
 */
namespace ContractOne.Domain.Contracts.ContractProducts;

public interface IContractProductService
{
    ContractProduct Get(int id);
    List<ContractProduct> GetByContractUndertakingId(int contractUndertakingId);
    void Add(ContractProduct contractProduct);
    void Update(ContractProduct contractProduct);
}
