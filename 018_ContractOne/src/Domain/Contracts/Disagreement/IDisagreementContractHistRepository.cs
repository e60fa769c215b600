/*
 * Stores disagreement history entries: add, remove, update, fetch by key, and an unfiltered list.
 */
namespace ContractOne.Domain.Contracts.Disagreement
{
    public interface IDisagreementContractHistRepository
    {
        void Add(DisagreementContractHist disagreementContractHist);
        void Remove(DisagreementContractHist disagreementContractHist);
        void Update(DisagreementContractHist disagreementContractHist);
        DisagreementContractHist GetByKey(int id);
        List<DisagreementContractHist> GetAll();
    }
}
