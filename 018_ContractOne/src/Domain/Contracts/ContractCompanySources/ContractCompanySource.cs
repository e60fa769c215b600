/*
 * Describes the companies a contract is linked to, each with its business place, payment method
 * and warehouse. A service loads them by contract id. The service passes the id to the repository
 * and rejects an empty result by throwing, so a caller gets either a non-empty list or an
 * exception.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.Contracts.ContractCompanySources
{
    public class ContractCompanySource
    {
        /// <summary>
        /// Identificador no banco da ContractCompanySource
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Identificador do contrato no banco de dados do ContractOne
        /// </summary>
        public int ContractId { get; set; }
        public int CompanySourceId { get; set; }
        public string CompanySourceName { get; set; }
        public int BusinessPlaceId { get; set; }
        public string BusinessPlaceName { get; set; }
        public string PayMethCod { get; set; }
        public string PayMethDesc { get; set; }
        public string WhsCode { get; set; }
        public string WhsName { get; set; }
    }
    public class ContractCompanySourceService : IContractCompanySourceService
    {
        private readonly IContractCompanySourceRepository _contractCompanySourceRepository;

        public ContractCompanySourceService(IContractCompanySourceRepository contractCompanySourceRepository)
        {
            _contractCompanySourceRepository = contractCompanySourceRepository;
        }
        public List<ContractCompanySource> GetByContractId(int contractId)
        {
            // Count is read without a null check, so the repository must return a list, not null.
            var contractCompanySources = _contractCompanySourceRepository.GetByContractId(contractId);
            // An empty list throws with the NoCompaniesRegisteredInContract message, which means a
            // contract with no companies is treated as an error.
            if (ContractOne.Common.Verifications.Verify.IsNullOrZero(contractCompanySources.Count))
                throw new System.Exception(MessageService.Message(MessageSystem.NoCompaniesRegisteredInContract));
            return contractCompanySources;
        }
    }
}
