using ContractOne.DI.Contracts;
using ContractOne.UI.FormHelpers;

namespace ContractOne.UI.Contracts
{
    /// <summary>The blocks and unblocks of a contract, with their reasons.</summary>
    public class ContractBlockHistForm : HistoricForm
    {
        public ContractBlockHistForm(int contractId) : base("Histórico de Bloqueios")
        {
            FillGrid<ContractBlockHist>(ContractBlockHist.FieldsName.ContractId, contractId);
        }
    }
}
