/*
 * Reads distribution values in two shapes: entities for one additive line, and view models for a
 * whole additive, each keyed by a different id.
 */
namespace ContractOne.DI.Contracts.Additivies.AdditiveLineDistributionValues {
    using System.Collections.Generic;

    public interface IAdditiveLineDistributionValueRepository {
        List<AdditiveLineDistributionValue> GetAdditiveLineDistributionValues(int additiveLineId);
        List<AdditiveLineDistributionValueViewModel> GetAdditiveLineDistributionValueViewModels(
            int additiveId);
    }
}
