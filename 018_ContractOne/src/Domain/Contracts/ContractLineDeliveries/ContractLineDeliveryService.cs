/*
 * Thin service over the contract line delivery repository. Every member passes its arguments to
 * the matching repository call and returns its result unchanged, with no checks or caching of its
 * own.
 */
namespace ContractOne.Domain.Contracts.ContractLineDeliveries
{
    using System.Collections.Generic;

    public class ContractLineDeliveryService : IContractLineDeliveryService
    {
        private readonly IContractLineDeliveryRepository _contractLineDeliveryRepository;

        public ContractLineDeliveryService(IContractLineDeliveryRepository contractLineDeliveryRepository)
        {
            _contractLineDeliveryRepository = contractLineDeliveryRepository;
        }

        public ContractLineDelivery Get(int id) => _contractLineDeliveryRepository.Get(id);

        public List<ContractLineDelivery> GetByContractId(int contractId) => _contractLineDeliveryRepository.GetByContractId(contractId);

        public void Add(ContractLineDelivery contractLineDelivery) => _contractLineDeliveryRepository.Add(contractLineDelivery);

        public void Update(ContractLineDelivery contractLineDelivery) => _contractLineDeliveryRepository.Update(contractLineDelivery);

        /// <summary>
        /// Returns the repository's yes-or-no answer for the given sales order as is.
        /// </summary>
        public bool GetSboDeliveryLines(int salesOrderId) => _contractLineDeliveryRepository.GetSboDeliveryLines(salesOrderId);

        /// <summary>
        /// The same for the contract id; the service adds no rule of its own.
        /// </summary>
        public bool GetDeliveriesWithOpenOrders(int contractId) => _contractLineDeliveryRepository.GetDeliveriesWithOpenOrders(contractId);
    }
}
