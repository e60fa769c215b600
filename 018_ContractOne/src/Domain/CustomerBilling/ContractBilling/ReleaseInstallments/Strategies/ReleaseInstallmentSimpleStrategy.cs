using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseSimple;
using ContractOne.Domain.Billings.BillingCalculations;
using ContractOne.Domain.Exceptions;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Strategies;

public class ReleaseInstallmentSimpleStrategy(IReleaseInstallmentSimpleService service)
	: IReleaseInstallmentStrategy
{
    private readonly IReleaseInstallmentSimpleService _service = service;

    /// <summary>
    /// Simple documents, the automatic billing's partners with no release type (Null), and documents
    /// without a type when grouping is off, are released one by one; this condition complements the group strategy.
    /// </summary>
    public bool CanHandle(DocumentToAllowDto document, bool sourceGroup) =>
		document.IsReleaseInstallmentTypeSimple() || document.ReleaseInstallmentTypeEnum is Billings.ReleaseInstallmentTypeEnum.Null ||
		(document.IsReleaseInstallmentTypeNone() && !sourceGroup);

    public async Task<ContractOneResultResponse> AllowBilling(Action<int> progressBarArgs,
	    IEnumerable<DocumentToAllowDto> documents, BillingCalculationProcess billCalcProcess)
    {
	    return await _service.AllowBilling(progressBarArgs, documents, billCalcProcess);
    }
}
