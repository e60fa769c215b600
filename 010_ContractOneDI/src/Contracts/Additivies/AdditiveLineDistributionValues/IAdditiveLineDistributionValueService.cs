/*
 * Offers the same two reads as the distribution-value repository: entities by additive line id,
 * and view models by additive id.
 */
namespace ContractOne.DI.Contracts.Additivies.AdditiveLineDistributionValues {
    using System.Collections.Generic;

    public interface IAdditiveLineDistributionValueService {
        List<AdditiveLineDistributionValue> GetAdditiveLineDistributionValues(int additiveLineId);
        List<AdditiveLineDistributionValueViewModel> GetAdditiveLineDistributionValueViewModels(int additiveId);
    }
}
