/*
 * Claims documents of grouped release type, and documents with no release type when the caller
 * asked for grouping, and hands them to the group release service together with the shared billing
 * calculation process.
 */
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseGroup;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders;
using ContractOne.Domain.Billings.BillingCalculations;
using ContractOne.Domain.Exceptions;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Strategies;

public class ReleaseInstallmentGroupStrategy(IReleaseInstallmentGroupService service)
	: IReleaseInstallmentStrategy
{
    private readonly IReleaseInstallmentGroupService _service = service;

    /// <summary>
    /// sourceGroup only matters for documents of type None; grouped documents are accepted whatever
    /// its value.
    /// </summary>
    public bool CanHandle(DocumentToAllowDto document, bool sourceGroup) =>
		document.IsReleaseInstallmentTypeGrouped() ||
		(document.IsReleaseInstallmentTypeNone() && sourceGroup);

    public async Task<ContractOneResultResponse> AllowBilling(Action<int> progressBarArgs,
	    IEnumerable<DocumentToAllowDto> documents, BillingCalculationProcess billCalcProcess)
    {
	    return await _service.AllowBill(progressBarArgs, documents, billCalcProcess);
    }
}
