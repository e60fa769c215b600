/*
 * Declares storage for multiple-adjustment history records: add or remove one, remove all at once,
 * and read the full list, with no contract or additive key on any call.
 */
namespace ContractOne.Domain.Additivies;

public interface IContractAdditiveMultipleAdjustmentHistoricRepository
{
    void AddContractAdditiveMultipleAdjustmentHistoric(ContractAdditiveMultipleAdjustmentHistoric contractAdditiveMultipleAdjustmentHistoric);
    void RemoveContractAdditiveMultipleAdjustmentHistoric(ContractAdditiveMultipleAdjustmentHistoric contractAdditiveMultipleAdjustmentHistoric);
    void RemoveAllContractAdditiveMultipleAdjustmentHistoric();
    List<ContractAdditiveMultipleAdjustmentHistoric> GetAllContractAdditiveMultipleAdjustmentHistoric();
}
