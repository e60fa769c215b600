
/*
 * Declares the domain service entry point for adding a date-conclusion additive.
 */
namespace ContractOne.Domain.Additivies;

public interface IContractAdditiveDateConclusionService
{
    void ContractAdditiveConclusionAdd(ContractAdditiveDateConclusion contractAdditiveDateConclusion);
}
