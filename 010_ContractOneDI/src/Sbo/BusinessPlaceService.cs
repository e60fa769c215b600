using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Sbo.Repositories;
using Obberel.DI.B1.BusinessPlaces;
using System.Collections.Generic;

namespace ContractOne.DI.Sbo
{
    /// <summary>
    /// Thin service that passes every call to the injected branch repository.
    /// </summary>
    public class BusinessPlaceService : IBusinessPlaceService
    {
        /// <summary>
        /// The repository is set only in the constructor, and the service works with whatever
        /// implementation it is given.
        /// </summary>
        private IBusinessPlaceRepository _businessPlaceRepository;

        public BusinessPlaceService(IBusinessPlaceRepository businessPlaceRepository)
        {
            _businessPlaceRepository = businessPlaceRepository;
        }

        /// <summary>
        /// Obtém as informações da filial.
        /// </summary>
        /// <param name="companyDb">Empresa a ser pesquisada.</param>
        /// <param name="bplId">BPL Id da filial.</param>
        /// <returns>BusinessPlace</returns>
        public BusinessPlace GetBusinessPlace(string companyDb, int bplId) => _businessPlaceRepository.GetBusinessPlace(companyDb, bplId);

        public List<BusinessPlace> GetBusinessPlaceActives() => _businessPlaceRepository.GetBusinessPlaceActives();

        /// <summary>
        /// Obtém a filial do usuário conectado.
        /// </summary>
        /// <param name="companyDb">Empresa atual.</param>
        /// <param name="companySourceId">ID de origem da empresa no addon de debito.</param>
        /// <returns>BusinessPlace</returns>
        public BusinessPlace GetBusinessPlaceByCompSourceId(string companyDb, int companySourceId) => _businessPlaceRepository.GetBusinessPlaceByCompSourceId(companyDb, companySourceId);

        /// <summary>
        /// Returns whatever the repository gives back when no branch matches the tax ID.
        /// </summary>
        public int GetBplIdByTaxIdNum(string companyDb, string taxIdNum) => _businessPlaceRepository.GetBplIdByTaxIdNum(companyDb, taxIdNum);
    }
}
