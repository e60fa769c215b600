/*
 * Declares the strategy contract for release. CanHandle returns whether this strategy applies to a
 * document under the sourceGroup flag, and AllowBilling processes the documents.
 */
using ContractOne.Domain.Exceptions;
using ContractOne.Domain.Billings.BillingCalculations;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Strategies;

public interface IReleaseInstallmentStrategy
{
    bool CanHandle(DocumentToAllowDto document, bool sourceGroup);
    
    Task<ContractOneResultResponse> AllowBilling(
        Action<int> progressBarArgs,
        IEnumerable<DocumentToAllowDto> documents,
        BillingCalculationProcess billCalcProcess);
}
