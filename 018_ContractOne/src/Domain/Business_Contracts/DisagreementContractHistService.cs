/*
 * Thin service over the disagreement contract history repository. Only Add does work of its own:
 * it calls the entity's Validate with the user name before storing it. Remove, Update, GetByKey
 * and GetAll pass straight through to the repository, so Update does not call Validate.
 */
using System.Collections.Generic;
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

        /// <summary>
        /// If Validate throws, the repository Add is never reached.
        /// </summary>
        public void Add(DisagreementContractHist disagreementHist, string UserName)
        {
            disagreementHist.Validate(UserName);
            _disagreementContractHistRepository.Add(disagreementHist);
        }

        public void Remove(DisagreementContractHist disagreementHist) => _disagreementContractHistRepository.Remove(disagreementHist);

        public void Update(DisagreementContractHist disagreementHist) => _disagreementContractHistRepository.Update(disagreementHist);

        public DisagreementContractHist GetByKey(int id) => _disagreementContractHistRepository.GetByKey(id);

        public List<DisagreementContractHist> GetAll() => _disagreementContractHistRepository.GetAll();
    }
}
