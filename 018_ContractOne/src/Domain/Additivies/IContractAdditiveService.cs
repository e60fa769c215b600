/*
 * Declares the additive service: add and fetch additives, test for pending ones, and validate
 * multiple-adjustment or partner-change additives for a contract.
 */
namespace ContractOne.Domain.Additivies;

public interface IContractAdditiveService
{
    void ContractAdditiveAdd(ContractAdditive contractAdditive);
    ContractAdditive Get(int id);
    bool ExistAdditivePendingBy(List<ContractAdditiveTypeEnum> additiveTypes, int contractId, int additiveId);
    void ValidAdditiveMultipleAdjustmentOrPartnerChange(int contractId);

    bool ExistAdditivePending(int contractId);
}
