/*
 * Passes both queries straight to the injected repository, which does all the loading. The first
 * query is keyed by an additive line id, and the second by an additive id.
 */
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.ContractLineDistributionValues;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.Additivies.AdditiveLineDistributionValues
{
    public class AdditiveLineDistributionValueService : IAdditiveLineDistributionValueService
    {
        private readonly IAdditiveLineDistributionValueRepository _additiveLineDistributionValueRepository;

        public AdditiveLineDistributionValueService(IAdditiveLineDistributionValueRepository additiveLineDistributionValueRepository)
        {
            _additiveLineDistributionValueRepository = additiveLineDistributionValueRepository;
        }

        /// <summary>
        /// Returns the repository's list for the given line as it is, with no filtering or
        /// validation here.
        /// </summary>
        public List<AdditiveLineDistributionValue> GetAdditiveLineDistributionValues(int additiveLineId)
        {
            return _additiveLineDistributionValueRepository.GetAdditiveLineDistributionValues(additiveLineId);
        }

        /// <summary>
        /// The parameter is an additive id, not a line id, so the view models cover the whole
        /// additive.
        /// </summary>
        public List<AdditiveLineDistributionValueViewModel> GetAdditiveLineDistributionValueViewModels(int additiveId)
        {
            return _additiveLineDistributionValueRepository.GetAdditiveLineDistributionValueViewModels(additiveId);
        }
    }
}
