/*
 * Wraps the additive repository: it reads additives and answers pending-additive queries. It also
 * rejects a contract that has a pending multiple-adjustments or partner-change additive, and
 * numbers each new additive per contract before storing it.
 */
using ContractOne.Domain.Additivies.Exceptions;
using System.Collections.Generic;
namespace ContractOne.Domain.Additivies;

public class ContractAdditiveService : IContractAdditiveService
{
    private readonly IContractAdditiveRepository _contractAdditiveRepository;
    
    public ContractAdditiveService(IContractAdditiveRepository contractAdditiveRepository)
    {
        _contractAdditiveRepository = contractAdditiveRepository;
    }
    
    public ContractAdditive Get(int id)
    {
        var additive = _contractAdditiveRepository.Get(id);

        return additive;
    }

    public bool ExistAdditivePendingBy(List<ContractAdditiveTypeEnum> additiveTypes, int contractId, int additiveId)
    {
        return _contractAdditiveRepository.ExistAdditivePendingBy(additiveTypes, contractId, additiveId);
    }
    
    /// <summary>
    /// Throws instead of returning a flag when any pending additive of the two listed types exists
    /// for the contract, passing 0 as the additive id.
    /// </summary>
    public void ValidAdditiveMultipleAdjustmentOrPartnerChange(int contractId)
    {
        var additiveTypes = new List<ContractAdditiveTypeEnum>()
        {
            ContractAdditiveTypeEnum.MultipleAdjustments,
            ContractAdditiveTypeEnum.BusinessPartnerChange
        };
        if (ExistAdditivePendingBy(additiveTypes, contractId, 0))
        {
            throw new ExistAdditivePendingOrInCorrectionToAdjustOrPartnerUpdateException(contractId);
        }
    }
    
    
    public void ContractAdditiveAdd(ContractAdditive contractAditive)
    {
        // Numbers the new additive one past the count of the contract's stored additives: with 3
        // stored it gets 4, with none it gets 1.
        var listContractAdditive = _contractAdditiveRepository.GetByContractId(contractAditive.ContractId);
        contractAditive.SequenceNumber = listContractAdditive.Count;
        contractAditive.SequenceNumber++;
        _contractAdditiveRepository.ContractAdditiveAdd(contractAditive);
    }
    
    public bool ExistAdditivePending(int contractId)
    {
        return _contractAdditiveRepository.ExistAdditivePending(contractId);
    }
}
