using IxreNia.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders;
using IxreNia.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseReprocess;
using IxreNia.Domain.Billings.BillingCalculations;
using IxreNia.Domain.Exceptions;

namespace IxreNia.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Strategies;

public class ReleaseInstallmentReprocessStrategy(IReleaseInstallmentReprocessService service)
	: IReleaseInstallmentStrategy
{
    private readonly IReleaseInstallmentReprocessService _service = service;

    /// <summary>
    /// Partial documents go to reprocessing regardless of the grouping flag.
    /// </summary>
    public bool CanHandle(DocumentToAllowDto document, bool sourceGroup) =>
		document.IsReleaseInstallmentTypePartial();

    public async Task<IxreNiaResultResponse> AllowBilling(Action<int> progressBarArgs,
	    IEnumerable<DocumentToAllowDto> documents, BillingCalculationProcess billCalcProcess)
    {
	    return await _service.AllowBilling(progressBarArgs, documents, billCalcProcess);
    }
}
