/*
 * Declares a process that reads price replacements and their history for a contract and applies
 * new unit prices to contract lines.
 */
using ContractOne.DI.Helpers.Events;

namespace ContractOne.DI.Contracts.PriceReplaments.Services;

public interface IPriceReplacementService: IProcess
{
    /// <summary>
    /// The new modifier re-declares these events over the same-named members inherited from
    /// IProcess, so code holding this interface binds to these declarations.
    /// </summary>
    new event OnProcessDocumentsHandle OnProcessDoc;
    new event OnProcessDocumentsHandle OnStartProcessDoc;
    new event OnProcessDocumentsHandle OnEndProcessDoc;

    List<PriceReplacementHist> GetPriceReplamentHists(int contractId, int contractlineId);
    List<PriceReplacement> GetPriceReplacements(int contractId, string itemCode, string companyDb);
    /// <summary>
    /// Takes the replacements to apply and returns the history entries, as a list of
    /// PriceReplacementHist.
    /// </summary>
    List<PriceReplacementHist> ChangePriceUnitFromContractLine(List<PriceReplacement> priceReplaments);
}
