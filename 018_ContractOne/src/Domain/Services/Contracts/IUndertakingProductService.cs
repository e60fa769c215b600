/*
 * A single call that marks a product unit as unavailable, by id.
 */
using ContractOne.Domain.Exeptions;

namespace ContractOne.Domain.Services.Contracts
{
    public interface IUndertakingProductService
    {
        void SetUnavailable(int productUnitId);
    }
}
