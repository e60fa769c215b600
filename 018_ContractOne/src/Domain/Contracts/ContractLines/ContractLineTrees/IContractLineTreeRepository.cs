/*
 * Stores contract line trees: add, update, remove, and list the trees of one contract id.
 */
namespace ContractOne.Domain.Contracts.ContractLines.ContractLineTrees
{
    public interface IContractLineTreeRepository
    {
        void Add(ContractLineTree contractLineTree);
        void Update(ContractLineTree contractLineTree);
        void Remove(ContractLineTree contractLineTree);
        List<ContractLineTree> GetAllContractLineTrees(int contractId);

    }
}
