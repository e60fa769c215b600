/*
 * Stores contract taxes: add, update, remove, list by contract id, and fetch one by key.
 */
namespace ContractOne.Domain.Contracts.ContractTaxs
{
    public interface IContractTaxRepository
    {
        void Add(ContractTax contractTax);

        void Update(ContractTax contractTax);

        void Remove(ContractTax contractTax);

        List<ContractTax> GetAllByContractId(int contractId);

        ContractTax GetByKey(int id);
    }
}
