using IxreNia.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders;
using IxreNia.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseSimple;
using IxreNia.Domain.Billings.BillingCalculations;
using IxreNia.Domain.Exceptions;

namespace IxreNia.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Strategies;

public class ReleaseInstallmentSimpleStrategy(IReleaseInstallmentSimpleService service)
	: IReleaseInstallmentStrategy
{
    private readonly IReleaseInstallmentSimpleService _service = service;

    /// <summary>
    /// Simple documents, and documents without a type when grouping is off, are released one by
    /// one; this condition complements the group strategy.
    /// </summary>
    public bool CanHandle(DocumentToAllowDto document, bool sourceGroup) =>
		document.IsReleaseInstallmentTypeSimple() ||
		(document.IsReleaseInstallmentTypeNone() && !sourceGroup);

    public async Task<IxreNiaResultResponse> AllowBilling(Action<int> progressBarArgs,
	    IEnumerable<DocumentToAllowDto> documents, BillingCalculationProcess billCalcProcess)
    {
	    return await _service.AllowBilling(progressBarArgs, documents, billCalcProcess);
    }
}
