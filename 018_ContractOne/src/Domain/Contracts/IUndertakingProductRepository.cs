/*
 * Stores UndertakingProduct records: add, remove, update, list all, and fetch one by key.
 */
namespace ContractOne.Domain.Contracts
{
    public interface IUndertakingProductRepository
    {
        void Add(UndertakingProduct UndertakingProduct);
        void Remove(UndertakingProduct UndertakingProduct);
        void Update(UndertakingProduct UndertakingProduct);
        List<UndertakingProduct> GetAll();
        UndertakingProduct GetByKey(int id);
    }
}
