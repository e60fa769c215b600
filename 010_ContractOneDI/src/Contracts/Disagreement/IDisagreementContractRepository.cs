/*
 * Persistence for DisagreementContract: two int-keyed reads (Get and GetByKey), add, update, and
 * sending to the approval flow.
 */
namespace ContractOne.DI.Contracts.Disagreement
{
    public interface IDisagreementContractRepository
    {
        DisagreementContract Get(int id);
        DisagreementContract GetByKey(int id);
        void Add(DisagreementContract disagreement);
        void Update(DisagreementContract disagreement);
        void SendToApprovalFlowProcess(DisagreementContract disagreement);
    }
}
