/*
 * Stores conclusion dates of contract additives. Add returns an int, unlike Remove and Update.
 * Queries fetch by key or by additive id, or list records by modification id and place id.
 */
namespace ContractOne.Domain.Contracts.ContractAdditives
{
    public interface IContractAdditiveDateConclusionRepository
    {
        int Add(ContractAdditiveDateConclusion contractAdditiveDateConclusion);
        void Remove(ContractAdditiveDateConclusion contractAdditiveDateConclusion);
        void Update(ContractAdditiveDateConclusion contractAdditiveDateConclusion);
        ContractAdditiveDateConclusion GetByKey(int id);
        List<ContractAdditiveDateConclusion> GetByContractModificationIdAndStatus(int contractModificationId, int placeId);
        ContractAdditiveDateConclusion GetByContractAditive(int contractAdditiveId);
    }
}
