using ContractOne.DI.Contracts.PriceReplaments.Services;
using ContractOne.UI.FormHelpers;

namespace ContractOne.UI.Contracts.PriceReplacements
{
    /// <summary>The price replacements made on a contract line.</summary>
    public class PriceReplacementHistForm : HistoricForm
    {
        public PriceReplacementHistForm(IPriceReplacementService priceReplacementService, int contractId, int contractLineId) : base("Histórico de Substituição de Preços")
        {
            FillGrid(priceReplacementService.GetPriceReplamentHists(contractId, contractLineId));
        }
    }
}
