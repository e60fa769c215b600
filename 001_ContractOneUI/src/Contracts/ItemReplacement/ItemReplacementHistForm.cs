using ContractOne.DI.Contracts.ItemReplacement;
using ContractOne.UI.FormHelpers;

namespace ContractOne.UI.Contracts.ItemReplacement
{
    /// <summary>The item replacements made on a contract line.</summary>
    public class ItemReplacementHistForm : HistoricForm
    {
        public ItemReplacementHistForm(int contractLineId) : base("Histórico de Substituição de Itens")
        {
            FillGrid<ItemReplacementHist>(ItemReplacementHist.FieldsName.ContractLineId, contractLineId);
        }
    }
}
