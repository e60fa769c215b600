/*
 * Stores contract history entries: add, remove, update, fetch by key, and list by contract id.
 */
namespace ContractOne.Domain.Contracts.ContractHistories
{
    public interface IContractHistRepository
    {
        void Add(ContractHist contractHist);
        void Remove(ContractHist contractHist);
        void Update(ContractHist contractHist);
        ContractHist GetByKey(int id);
        List<ContractHist> GetByContractId(int contractId);
        
    }
}
