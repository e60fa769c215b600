/*
 * Wraps the product repository for reading, adding and updating products, and marks products
 * Available one at a time, loading and saving each one through Get and Update.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.Undertakings.Products.UndertakingProducts
{
    public class UndertakingProductService : IUndertakingProductService
    {
        private readonly IUndertakingProductRepository _undertakingProductRepository;

        public UndertakingProductService(IUndertakingProductRepository undertakingProductRepository)
        {
            _undertakingProductRepository = undertakingProductRepository;
        }

        public UndertakingProduct Get(int id)
        {
            return _undertakingProductRepository.Get(id);
        }

        public void Add(UndertakingProduct undertakingProduct)
        {
            _undertakingProductRepository.Add(undertakingProduct);
        }

        public void Update(UndertakingProduct undertakingProduct)
        {
            _undertakingProductRepository.Update(undertakingProduct);
        }

        /// <summary>
        /// Each id gets its own load and save; a repeated id does nothing the second time because
        /// the product is then already Available.
        /// </summary>
        public void SetAvailable(IEnumerable<int> productsId)
        {
            foreach (var id in productsId)
                SetAvailable(id);

        }

        public void SetAvailable(int productUnitId)
        {
            var productUnit = Get(productUnitId);
            // Products that are already Available are left as they are, and no update is issued
            // for them.
            if (productUnit.IsAvailable()) return;

            productUnit.StatusEnum = UndertakingProductStatusEnum.Available;
            Update(productUnit);
        }
    }
}
