/*
 * Looks up a contract's representative by contract id through the injected repository. It returns
 * a single ContractRepresentative, so which one comes back when several exist depends on the
 * repository.
 */
namespace ContractOne.Domain.Contracts.ContractRepresentatives;

public class ContractRepresentativeService : IContractRepresentativeService
{
    private readonly IContractRepresentativeRepository _contractRepresentativeRepository;

    public ContractRepresentativeService(IContractRepresentativeRepository contractRepresentativeRepository)
    {
        _contractRepresentativeRepository = contractRepresentativeRepository;
    }

    public ContractRepresentative GetByContractId(int contractId)
    {
        return _contractRepresentativeRepository.GetByContractId(contractId);
    }
}
