/*
 * Passes add, list and remove calls for multiple-adjustment error log records to the injected
 * repository, one method per repository method. Nothing here validates, filters or transforms
 * records.
 */
namespace ContractOne.Domain.Additivies;

public class ContractAdditiveMultipleAdjustmentHistoricService : IContractAdditiveMultipleAdjustmentHistoricService
{
    /// <summary>
    /// Not readonly, but only the constructor assigns it.
    /// </summary>
    private IContractAdditiveMultipleAdjustmentHistoricRepository _contractAdditiveMultipleAdjustmentHistoricRepository;
    
    public ContractAdditiveMultipleAdjustmentHistoricService(IContractAdditiveMultipleAdjustmentHistoricRepository contractAdditiveMultipleAdjustmentHistoricRepository)
    {
        _contractAdditiveMultipleAdjustmentHistoricRepository = contractAdditiveMultipleAdjustmentHistoricRepository;
    }
    
    public void AddContractAdditiveMultipleAdjustmentHistoric(ContractAdditiveMultipleAdjustmentHistoric contractAdditiveMultipleAdjustmentHistoric) =>

        _contractAdditiveMultipleAdjustmentHistoricRepository.AddContractAdditiveMultipleAdjustmentHistoric(contractAdditiveMultipleAdjustmentHistoric);

    /// <summary>
    /// Returns the repository's list as it comes back, with no filtering or ordering here.
    /// </summary>
    public List<ContractAdditiveMultipleAdjustmentHistoric> GetAllContractAdditiveMultipleAdjustmentHistoric() =>

        _contractAdditiveMultipleAdjustmentHistoricRepository.GetAllContractAdditiveMultipleAdjustmentHistoric();

    /// <summary>
    /// Takes no contract id or filter, so any scope of the removal is decided inside the
    /// repository.
    /// </summary>
    public void RemoveAllContractAdditiveMultipleAdjustmentHistoric() =>

        _contractAdditiveMultipleAdjustmentHistoricRepository.RemoveAllContractAdditiveMultipleAdjustmentHistoric();

    /// <summary>
    /// Removes the one record passed in; matching it to a stored row is left to the repository.
    /// </summary>
    public void RemoveContractAdditiveMultipleAdjustmentHistoric(ContractAdditiveMultipleAdjustmentHistoric contractAdditiveMultipleAdjustmentHistoric) =>

        _contractAdditiveMultipleAdjustmentHistoricRepository.RemoveContractAdditiveMultipleAdjustmentHistoric(contractAdditiveMultipleAdjustmentHistoric);
    
}
