/*
 * Stores disagreement contracts. GetListById and GetByKey both return one record for an int id.
 * GetByDisagreementContractUserIsPending returns a list for a disagreement contract id, and
 * ExistDefaultReasonLinkedToDisagreement returns a bool for a default reason id.
 */
namespace ContractOne.Domain.Contracts
{
    public interface IDisagreementContractRepository
    {
        void Add(DisagreementContract disagreementContract);
        void Remove(DisagreementContract disagreementContract);
        void Update(DisagreementContract disagreementContract);
        List<DisagreementContract> GetAllByContractId(int contractId);
        DisagreementContract GetListById(int id);
        List<DisagreementContract> GetAll();
        DisagreementContract GetByKey(int id);
        List<DisagreementContract> GetByDisagreementContractUserIsPending(int DisagreementContractId);
        bool ExistDefaultReasonLinkedToDisagreement(int defaultReasonId);
    }
}
