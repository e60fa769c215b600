using ContractOne.DI.Archives;
using ContractOne.DI.Factory;
using ContractOne.DI.Supply;
using ContractOneTesteNUnit.ContratosTestes;

namespace ContractOneTesteNUnit.SupplyTests
{
    /// <summary>
    /// Builds requisitions from the contract fixture, so item, project and cost-centre codes always
    /// match an existing contract.
    /// </summary>
    internal class RequestPurchaseTestBase : ContractTestBase
    {
        /// <summary>
        /// The attachment is only added when addDocument is true.
        /// </summary>
        public RequestPurchase GetSetupRequestPurchase(bool addDocument = false)
        {
            // Every line field is copied from the contract's first line; FirstOrDefault will throw
            // a null reference if the contract has no lines.
            var contratos = GetSetupContract();

            var requisicao = DBContractOne.CreateObject<RequestPurchase>();
            requisicao.CompanyId = contratos.CompanyId;
            requisicao.PrjCode = contratos.ProjectId;
            requisicao.Lines.Add(new RequestPurchaseLine()
            {
                ItemCode = contratos.Lines.FirstOrDefault().ItemCode,
                ItemName = contratos.Lines.FirstOrDefault().ItemName,
                Quantity = contratos.Lines.FirstOrDefault().Quantity,
                MeasureUnitId = contratos.Lines.FirstOrDefault().MeasureUnitId,
                OcrCode = contratos.Lines.FirstOrDefault().OcrCode,
                OcrCode2 = contratos.Lines.FirstOrDefault().OcrCode2
            });
            if (addDocument)
                requisicao.Ataches = Criar_Documento();

            return requisicao;
        }

        private List<RequestPurchaseAtach> Criar_Documento()
        {
            var attachs = new List<RequestPurchaseAtach>();

            var atach = DBContractOne.CreateObject<RequestPurchaseAtach>();
            string path = Directory.GetCurrentDirectory();
            // The attachment path is derived from the working directory: everything from the last
            // bin folder onward is replaced by the Arquivos folder; otherwise the working directory
            // is used as the base.
            string binSegment = Path.DirectorySeparatorChar + "bin" + Path.DirectorySeparatorChar;
            int binIndex = path.LastIndexOf(binSegment, StringComparison.Ordinal);
            string root = binIndex >= 0 ? path.Substring(0, binIndex) : path;
            atach.FileName = Path.Combine(root, "Arquivos", "doument_medicao.conf");
            atach.Description = "doument_medicao.conf";
            attachs.Add(atach);
            return attachs;
        }
    }
}
