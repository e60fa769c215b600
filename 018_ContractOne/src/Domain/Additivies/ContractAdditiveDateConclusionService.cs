/*
 * Stores date-conclusion records by passing each one unchanged to the injected repository, adding
 * no validation and no state beyond that repository reference.
 */
namespace ContractOne.Domain.Additivies;

public class ContractAdditiveDateConclusionService : IContractAdditiveDateConclusionService
{

    private readonly IContractAdditiveDateConclusionRepository _contractAdditiveDateConclusionRepository;

    public ContractAdditiveDateConclusionService(IContractAdditiveDateConclusionRepository contractAdditiveDateConclusionRepository)
    {
        _contractAdditiveDateConclusionRepository = contractAdditiveDateConclusionRepository;
    }
    
    
    /// <summary>
    /// No null check happens here; the argument goes straight to the repository's Add.
    /// </summary>
    public void ContractAdditiveConclusionAdd(ContractAdditiveDateConclusion contractAdditiveDateConclusion) => 

        _contractAdditiveDateConclusionRepository.Add(contractAdditiveDateConclusion);
}
