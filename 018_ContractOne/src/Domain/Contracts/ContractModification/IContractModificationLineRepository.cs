/*
 * Stores contract modification lines: an int-returning Add, Update, Remove, a list by contract id,
 * fetch by key, and an unfiltered IEnumerable.
 */
namespace ContractOne.Domain.Contracts.ContractModification
{
    public interface IContractModificationLineRepository
    {
        int Add(ContractModificationLine contractDocument);

        void Update(ContractModificationLine contractDocument);

        void Remove(ContractModificationLine contractDocument);

        List<ContractModificationLine> GetAllContractModificationByContractId(int contractId);

        ContractModificationLine GetByKey(int id);

        IEnumerable<ContractModificationLine> GetAll();
    }
}
