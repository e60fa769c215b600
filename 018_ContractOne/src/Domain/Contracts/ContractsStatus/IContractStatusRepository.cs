/*
 * Read-only lookup of contract statuses: all of them, or one by key.
 */
namespace ContractOne.Domain.Contracts.ContractsStatus
{
    public interface IContractStatusRepository
    {
        IEnumerable<ContractStatus> GetAll();
        ContractStatus GetByKey(int id);
    }
}
