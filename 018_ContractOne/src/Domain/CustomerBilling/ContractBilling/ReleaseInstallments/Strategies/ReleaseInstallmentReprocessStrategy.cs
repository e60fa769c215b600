/*
 * Claims documents whose release type is partial and forwards them, with the shared billing
 * calculation process, to the reprocess service.
 */
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseReprocess;
using ContractOne.Domain.Billings.BillingCalculations;
using ContractOne.Domain.Exceptions;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Strategies;

public class ReleaseInstallmentReprocessStrategy(IReleaseInstallmentReprocessService service)
	: IReleaseInstallmentStrategy
{
    private readonly IReleaseInstallmentReprocessService _service = service;

    /// <summary>
    /// sourceGroup is ignored: partial documents are accepted whether or not grouping was
    /// requested.
    /// </summary>
    public bool CanHandle(DocumentToAllowDto document, bool sourceGroup) =>
		document.IsReleaseInstallmentTypePartial();

    public async Task<ContractOneResultResponse> AllowBilling(Action<int> progressBarArgs,
	    IEnumerable<DocumentToAllowDto> documents, BillingCalculationProcess billCalcProcess)
    {
	    return await _service.AllowBilling(progressBarArgs, documents, billCalcProcess);
    }
}
