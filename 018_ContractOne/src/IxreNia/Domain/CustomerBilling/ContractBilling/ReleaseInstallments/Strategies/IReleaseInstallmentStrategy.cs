using IxreNia.Domain.Exceptions;
using IxreNia.Domain.Billings.BillingCalculations;

namespace IxreNia.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Strategies;

public interface IReleaseInstallmentStrategy
{
    /// <summary>
    /// Tells whether this strategy handles the document for the given sourceGroup flag.
    /// </summary>
    bool CanHandle(DocumentToAllowDto document, bool sourceGroup);
    
    Task<IxreNiaResultResponse> AllowBilling(
        Action<int> progressBarArgs,
        IEnumerable<DocumentToAllowDto> documents,
        BillingCalculationProcess billCalcProcess);
}
