/*
 * Declares the service over multiple-adjustment history records with the same four operations as
 * its repository: add one, remove one, remove all, list all.
 */
using ContractOne.Domain.Additivies;

namespace ContractOne.Domain;

public interface IContractAdditiveMultipleAdjustmentHistoricService
{
    void AddContractAdditiveMultipleAdjustmentHistoric(ContractAdditiveMultipleAdjustmentHistoric contractAdditiveMultipleAdjustmentHistoric);
    void RemoveContractAdditiveMultipleAdjustmentHistoric(ContractAdditiveMultipleAdjustmentHistoric contractAdditiveMultipleAdjustmentHistoric);
    void RemoveAllContractAdditiveMultipleAdjustmentHistoric();
    List<ContractAdditiveMultipleAdjustmentHistoric> GetAllContractAdditiveMultipleAdjustmentHistoric();
}
