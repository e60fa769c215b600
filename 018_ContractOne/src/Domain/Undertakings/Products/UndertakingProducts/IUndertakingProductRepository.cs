/*
 * Persistence contract for UndertakingProduct: get by id, add and update, one entity per call.
 */
namespace ContractOne.Domain.Undertakings.Products.UndertakingProducts
{
    public interface IUndertakingProductRepository
    {
        UndertakingProduct Get(int id);
        void Add(UndertakingProduct undertakingProduct);

        void Update(UndertakingProduct undertakingProduct);
    }
}
