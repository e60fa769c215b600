/*
 * Declares the persistence contract that stores one date-conclusion additive record.
 */
namespace ContractOne.Domain.Additivies;

public interface IContractAdditiveDateConclusionRepository
{
    void Add(ContractAdditiveDateConclusion contractAdditiveDateConclusion);
}
