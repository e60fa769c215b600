using System.Collections;
using ContractOne.UI.FormHelpers;

namespace ContractOne.UI.Contracts
{
    /// <summary>The installments given, listed.</summary>
    public class InstallmentListForm : HistoricForm
    {
        public InstallmentListForm(IEnumerable installments) : base("Parcelas")
        {
            FillGrid(installments);
        }
    }
}
