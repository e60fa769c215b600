/*
 * Delegates reads and writes of ContractUndertaking rows to the injected repository. It also links
 * two other services: SetProductsAvailable loads the ContractProduct rows of one
 * contract-undertaking through the contract product service, then passes their product unit ids to
 * the undertaking product service. Apart from that projection, the services hold no shared state,
 * and this class adds no checks.
 */
using ContractOne.Domain.Undertakings.Products.UndertakingProducts;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Domain.Contracts.ContractProducts;

public class ContractUndertakingService : IContractUndertakingService
{
    private readonly IContractUndertakingRepository _contractUndertakingRepository;
    private readonly IContractProductService _contractProductService;
    private readonly IUndertakingProductService _undertakingProductService;

    public ContractUndertakingService(IContractUndertakingRepository contractUndertakingRepository,
        IContractProductService contractProductService, IUndertakingProductService undertakingProductService)
    {
        _contractUndertakingRepository = contractUndertakingRepository;
        _contractProductService = contractProductService;
        _undertakingProductService = undertakingProductService;
    }

    public ContractUndertaking Get(int id)
    {
        return _contractUndertakingRepository.Get(id);
    }

    public List<ContractUndertaking> GetByContractId(int contractId)
    {
        return _contractUndertakingRepository.GetByContractId(contractId);
    }

    /// <summary>
    /// The repository returns only the ids, not whole rows, for callers that need just the keys.
    /// </summary>
    public List<int> GetContractUndertakingIdsByContractId(int contractId)
    {
        return _contractUndertakingRepository.GetContractUndertakingIdsByContractId(contractId);
    }

    public void Add(ContractUndertaking contractUndertaking)
    {
        _contractUndertakingRepository.Add(contractUndertaking);
    }

    public void Update(ContractUndertaking contractUndertaking)
    {
        _contractUndertakingRepository.Update(contractUndertaking);
    }

    /// <summary>
    /// For example, if contract-undertaking 10 has products with unit ids 4, 4 and 9, then all
    /// three values, 4, 4 and 9, go to SetAvailable.
    /// </summary>
    public void SetProductsAvailable(int contractUndertakingId)
    {
        var contractProducts = _contractProductService.GetByContractUndertakingId(contractUndertakingId);
        // Select is lazy, so the projection runs only when the receiver enumerates it. Nothing
        // here removes duplicate ids or skips an empty sequence.
        var productUnitIds = contractProducts.Select(c => c.ProductUnitId);
        _undertakingProductService.SetAvailable(productUnitIds);
    }
}
