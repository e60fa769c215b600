/*
 * Answers whether a contract has a disagreement awaiting approval by asking the injected
 * repository. The service adds no logic, so the query and the result for unknown ids come from the
 * repository.
 */
namespace ContractOne.Domain.Contracts.Disagreement
{
    public class DisagreementContractService : IDisagreementContractService
    {
        private readonly IDisagreementContractRepository _disagreementContractRepository;

        public DisagreementContractService(IDisagreementContractRepository disagreementContractRepository)
        {
            _disagreementContractRepository = disagreementContractRepository;
        }

        public bool ExistDisagreementPendingOfAprovation(int contractId)
        {
            return _disagreementContractRepository.ExistDisagreementPendingOfAprovation(contractId);
        }
    }
}
