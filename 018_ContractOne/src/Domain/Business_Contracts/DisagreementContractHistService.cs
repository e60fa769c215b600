using ContractOne.Domain.Contracts.Disagreement;


namespace ContractOne.Domain.Business_Contracts
{
    public class DisagreementContractHistService : IDisagreementContractHistService
    {
        private readonly IDisagreementContractHistRepository _disagreementContractHistRepository;

        public DisagreementContractHistService(IDisagreementContractHistRepository disagreementContractHistRepository)
        {
            _disagreementContractHistRepository = disagreementContractHistRepository;
        }

        public void Add(DisagreementContractHist disagreementHist, string UserName)
        {
            disagreementHist.Validate(UserName);
            _disagreementContractHistRepository.Add(disagreementHist);
        }
    }
}
