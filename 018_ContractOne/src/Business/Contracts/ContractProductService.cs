/*
 * Returns the products that belong to a contract by reading them through the product repository
 * and keeping those whose ContractId matches.
 */
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractProducts;
using ContractOne.Domain.Services.Contracts;
using ContractProduct = ContractOne.Domain.Contracts.ContractProducts.ContractProduct;
using IContractProductService = ContractOne.Domain.Services.Contracts.IContractProductService;

namespace ContractOne.Business.Contracts
{
    public class ContractProductService : IContractProductService
    {
        private readonly IContractProductRepository _contractProductRepository;
        public ContractProductService(IContractProductRepository ContractProductRepository)
        {
           _contractProductRepository = ContractProductRepository;
        }

        /// <summary>
        /// Filters GetAll's result by the contract's Id and builds a list. A contract with no
        /// products gives an empty list.
        /// </summary>
        public List<ContractProduct> FillContractProducts(Contract contract)
        {
            return _contractProductRepository.GetAll().Where(c => c.ContractId == contract.Id).ToList();
        }
    }
}
