/*
 * Resolves undertaking period and owner records from a list of undertaking products at a reference
 * date.
 */
using ContractOne.Domain.Contracts;

namespace ContractOne.DI.DistributionInvestors.UndertakingsPeriodAndOwner
{
    public interface IUndertakingPeriodAndOwnerService
    {
        List<UndertakingPeriodAndOwner> GetBy(List<UndertakingProduct> undertakingProducts, DateTime referenceDate);
    }
}
