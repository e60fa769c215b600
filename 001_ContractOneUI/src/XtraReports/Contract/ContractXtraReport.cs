using System.Collections;

namespace ContractOne.UI.XtraReports.Contract
{
    /// <summary>Contract report: the contract's header and, below, its details.</summary>
    public class ContractXtraReport : ListXtraReport
    {
        public ContractXtraReport(IEnumerable details, IEnumerable headers)
            : base("Relatório de Contrato", headers, new ListXtraReport("Detalhes", details)) { }
    }
}
