/*
 * Read-only lookup of contract types: all of them, or one by id.
 */
namespace ContractOne.Domain.Contracts.ContractTypes
{
    public interface IContractTypeRepository
    {
        IEnumerable<ContractType> GetAll();
        ContractType GetById(int id);
    }
}
