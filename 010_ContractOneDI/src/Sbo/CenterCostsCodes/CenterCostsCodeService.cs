/*
 * Cost center lookups that forward to an injected ICenterCostsCodeRepository. ExistOcrCode returns
 * the repository's CenterCostsCode for a code, and GetActivedCenterConsts returns the repository's
 * list unchanged.
 */
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.CenterCostsCodes;
using ContractOne.DI.Sbo.Repositories;
using Obberel.DI.B1.CenterCosts;
using System.Collections.Generic;

namespace ContractOne.DI.Sbo.CenterCostsCodes
{
    public class CenterCostsCodeService : ICenterCostsCodeService
    {
        private readonly ICenterCostsCodeRepository _centerCostsCodeRepository;

        public CenterCostsCodeService(ICenterCostsCodeRepository centerCostsCodeRepository)
        {
            this._centerCostsCodeRepository = centerCostsCodeRepository;
        }

        public CenterCostsCode ExistOcrCode(string ocrCode)
        {
            return _centerCostsCodeRepository.ExistOcrCode(ocrCode);
        }

        public List<CenterCostsCode> GetActivedCenterConsts()
        {
            return _centerCostsCodeRepository.GetActivedCenterConsts();
        }
    }
}
