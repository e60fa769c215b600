/*
 * Holds one withholding tax entry for a document line: the line id, the tax code and the amount.
 */
using Obberel.DI.B1.Documents;

namespace ContractOne.DI.DistributionInvestors.DocumentsInvoices
{
    public class DocumentLineWithholdingTaxParam : IDocumentLineWithholdingTaxParam
    {
        #region Propriedades
        public int LineId { get; set; }
        public string WtCode { get; set; }
        public decimal WtAmount { get; set; }
        #endregion
    }
}
