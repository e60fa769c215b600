/*
 * Stores contract modifications with the same kinds of members as the line repository, plus
 * GetByDocIdAndIdModification, which returns a list for one int id.
 */
namespace ContractOne.Domain.Contracts.ContractModification
{
    public interface IContractModificationRepository
    {
        int Add(ContractModification contractDocument);

        void Update(ContractModification contractDocument);

        void Remove(ContractModification contractDocument);

        List<ContractModification> GetAllContractModificationByContractId(int contractId);

        ContractModification GetByKey(int id);

        IEnumerable<ContractModification> GetAll();

        List<ContractModification> GetByDocIdAndIdModification(int id);
    }
}
