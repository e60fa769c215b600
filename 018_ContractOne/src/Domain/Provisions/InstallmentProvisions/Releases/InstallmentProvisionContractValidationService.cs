/*
 * Loads a contract for an installment provision release and runs three checks on it in a fixed
 * order: activation, the measurement classification user, and contract additives. The method has
 * no error handling of its own, so anything those checks raise reaches the caller. The contract is
 * returned only after all three checks have run.
 */
using ContractOne.Domain.Additivies;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.Classifications.ClassificationUsers;

namespace ContractOne.Domain.Provisions.InstallmentProvisions.Releases;

public class InstallmentProvisionContractValidationService : IInstallmentProvisionContractValidationService
{
    private readonly IContractService _contractService;
    private readonly IContractAdditiveService _contractAdditiveService;
    private readonly IClassificationUserService _classificationUserService;

    public InstallmentProvisionContractValidationService(IContractService contractService,
        IContractAdditiveService contractAdditiveService,
        IClassificationUserService classificationUserService)
    {
        _contractService = contractService;
        _contractAdditiveService = contractAdditiveService;
        _classificationUserService = classificationUserService;
    }

    public Contract GetValidContract(int contractId)
    {
        var contract = _contractService.Get(contractId);
        contract.CheckIfWasActived();
        _classificationUserService.ValidateMeasurementClassificationUser(contract);
        _contractAdditiveService.ValidAdditiveMultipleAdjustmentOrPartnerChange(contractId);
        
        return contract;
    }
}
