/*
 * Stores balance records of contract discount lines: add, remove, update, fetch one by key, and
 * list the balances of one discount line id.
 */
namespace ContractOne.Domain.Contracts.ContractDiscounts
{
    public interface IContractDiscountLineBalanceRepository
    {
        void Add(ContractDiscountLineBalance contractDiscountLineBalance);
        void Remove(ContractDiscountLineBalance contractDiscountLineBalance);
        void Update(ContractDiscountLineBalance contractDiscountLineBalance);
        ContractDiscountLineBalance GetByKey(int id);
        List<ContractDiscountLineBalance> GetByDiscountLineId(int ContractDiscountLineId);
    }
}
