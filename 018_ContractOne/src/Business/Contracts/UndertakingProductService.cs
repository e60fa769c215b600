/*
 * Tracks whether an undertaking product unit can still be taken. SetUnavailable loads the unit by
 * key and refuses it unless its status is Available. It then marks the unit Unavailable and saves
 * it.
 */
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Services.Contracts;
using System;

namespace ContractOne.Business.Contracts
{
    public class UndertakingProductService : IUndertakingProductService
    {
        private readonly IUndertakingProductRepository _undertakingProductRepository;

        public UndertakingProductService(IUndertakingProductRepository undertakingProductRepository)
        {
            _undertakingProductRepository = undertakingProductRepository;
        }

        public void SetUnavailable(int productUnitId)
        {
            UndertakingProduct product = _undertakingProductRepository.GetByKey(productUnitId);

            if (!IsAvailable(product))
            {
                // The message is in Portuguese and includes the product's Id.
                throw new Exception($"Produto com o código [{product.Id}] não está disponível");
            }
            // Only an Available unit reaches this line, so calling SetUnavailable twice on the
            // same unit throws on the second call.
            product.StatusEnum = UndertakingProductStatusEnum.Unavailable;
            _undertakingProductRepository.Update(product);
        }

        public bool IsAvailable(UndertakingProduct undertakingProduct)
        {
            // Any status other than Available counts as not available.
            return UndertakingProductStatusEnum.Available.Equals(undertakingProduct.StatusEnum);
        }
    }
}
