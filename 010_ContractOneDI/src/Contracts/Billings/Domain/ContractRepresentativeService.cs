/*
 * Looks up the ContractRepresentative for a contract ID by passing the call to the repository
 * given to its constructor. The service keeps no other state and adds no logic of its own.
 */
namespace ContractOne.DI.Contracts.Billings.Domain
{
    public class ContractRepresentativeService : IContractRepresentativeService
    {
        private readonly IContractRepresentativeRepository _contractRepresentativeRepository;
        public ContractRepresentativeService(IContractRepresentativeRepository contractRepresentativeRepository)
        {
            _contractRepresentativeRepository = contractRepresentativeRepository;
        }

        public ContractRepresentative GetByContractId(int contractId) {
            return _contractRepresentativeRepository.GetByContractId(contractId);
        } 

    }
}
