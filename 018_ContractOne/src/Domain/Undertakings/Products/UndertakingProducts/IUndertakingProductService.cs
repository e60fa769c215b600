/*
 * Adds to get, add and update two SetAvailable overloads: one for many product ids, one for a
 * single product unit id.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.Undertakings.Products.UndertakingProducts
{
    public interface IUndertakingProductService
    {
        UndertakingProduct Get(int id);

        void Add(UndertakingProduct undertakingProduct);
        void Update(UndertakingProduct undertakingProduct);

        void SetAvailable(IEnumerable<int> productsId);

        void SetAvailable(int productUnitId);
    }
}
