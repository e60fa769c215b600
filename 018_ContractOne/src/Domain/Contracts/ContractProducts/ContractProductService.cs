/*
 * Passes reads and writes of ContractProduct rows straight to the injected repository, with no
 * checks or transformations. Every method is a one-line delegation, so the results for null input,
 * missing ids and failures are whatever the repository does.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.Contracts.ContractProducts;

public class ContractProductService : IContractProductService
{
    private readonly IContractProductRepository _contractProductRepository;

    public ContractProductService(IContractProductRepository contractProductRepository)
    {
        _contractProductRepository = contractProductRepository;
    }

    public ContractProduct Get(int id)
    {
        return _contractProductRepository.Get(id);
    }

    /// <summary>
    /// ContractUndertakingService.SetProductsAvailable calls this to collect the product units of
    /// one contract-undertaking row.
    /// </summary>
    public List<ContractProduct> GetByContractUndertakingId(int contractUndertakingId)
    {
        return _contractProductRepository.GetByContractUndertakingId(contractUndertakingId);
    }

    public void Add(ContractProduct contractProduct)
    {
        _contractProductRepository.Add(contractProduct);
    }

    public void Update(ContractProduct contractProduct)
    {
        _contractProductRepository.Update(contractProduct);
    }
}
