/*
 * Thin service that forwards each call straight to the injected dimension repository. It adds no
 * checks, caching or transformation, so all query and filling behaviour lives in the repository.
 */
using ContractOne.Domain.Contracts;
using SAPbobsCOM;
using System.Collections.Generic;

namespace ContractOne.Domain.BusinessOne.CenterCosts.Dimensions
{
    public class DimensionService : IDimensionService
    {
        private readonly IDimensionRepository _dimensionRepository;

        public DimensionService(IDimensionRepository dimensionRepository)
        {
            _dimensionRepository = dimensionRepository;
        }

        public List<Dimension> All()
        {
            return this._dimensionRepository.All();
        }

        /// <summary>
        /// Passes the SAPbobsCOM Documents object and the contract through unchanged. Any line
        /// filling happens inside the repository call.
        /// </summary>
        public void FillDimensionLineByContract(Documents documentLines, Contract contract)
        {
            _dimensionRepository.FillDimensionLineByContract(documentLines, contract);
        }

        public List<Dimension> GetActives(bool active)
        {
            return this._dimensionRepository.GetActives( active );
        }

        public List<Dimension> GetByCode(short dimCode)
        {
            return this._dimensionRepository.GetByCode( dimCode );
        }

        public List<Dimension> GetFirst()
        {
            return this._dimensionRepository.GetFirst();
        }
    }
}
