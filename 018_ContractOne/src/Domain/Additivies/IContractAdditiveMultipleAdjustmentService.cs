/*
 * Declares the service that adds a multiple-adjustment additive for a contract together with its
 * date-conclusion record, and exposes the adjustment and history lists.
 */
namespace ContractOne.Domain.Additivies;

public interface IContractAdditiveMultipleAdjustmentService
{
    void AddContractAdditiveMultipleAdjustment(int contractId, ContractAdditiveMultipleAdjustment contractAdditiveMultipleAdjustment,
        ContractAdditiveDateConclusion contractAdditiveDateConclusion);
        
    List<ContractAdditiveMultipleAdjustment> ContractAdditiveMultipleAdjustmentsList { get; }
        
    List<ContractAdditiveMultipleAdjustmentHistoric> ContractAdditiveMultipleAdjustmentHistoricList { get; }
}
