/*
 * Declares reads, inserts and pending-additive checks for contract additives, looked up by Id, by
 * contract, or by type list.
 */
namespace ContractOne.Domain.Additivies;

public interface IContractAdditiveRepository
{
    ContractAdditive Get(int id);
    List<ContractAdditive> GetByContractId(int contractId);
    void ContractAdditiveAdd(ContractAdditive contractAdditive);
    bool ExistAdditivePendingBy(List<ContractAdditiveTypeEnum> additiveTypes, int contractId, int additiveId);
    bool ExistAdditivePending(int contractId);
}
