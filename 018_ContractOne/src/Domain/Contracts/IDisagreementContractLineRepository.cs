/*
 * Stores disagreement contract lines. Queries list by disagreement id (through a parameter named
 * contractId), list all, list by contract modification and place, or fetch by key.
 */
namespace ContractOne.Domain.Contracts
{
    public interface IDisagreementContractLineRepository
    {
        void Add(DisagreementContractLine disagreementContract);
        void Remove(DisagreementContractLine disagreementContract);
        void Update(DisagreementContractLine disagreementContract);
        List<DisagreementContractLine> GetAllByDisagreementContractId(int contractId);
        List<DisagreementContractLine> GetAll();
        List<DisagreementContractLine> GetByContractModification(int contractModificationId, int placeId);
        DisagreementContractLine GetByKey(int id);
    }
}
