/*
 * Service contract for disagreement contract history records: add, remove, update, read one by key
 * or list all. Only Add also takes a user name.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.Contracts.Disagreement
{
    public interface IDisagreementContractHistService
    {
        void Add(DisagreementContractHist disagreementHist,string UserName);
        void Remove(DisagreementContractHist disagreementHist);
        void Update(DisagreementContractHist disagreementHist);
        DisagreementContractHist GetByKey(int id);
        List<DisagreementContractHist> GetAll();
    }
}
