/*
 * Carries one withholding tax row; SetWithholdingTaxLines always writes Doc1LineNum, and writes
 * the code and amounts only when non-empty or nonzero.
 */
namespace ContractOne.Common.Sbo.MarketingDocuments 
{
    public class MarketingDocumentWithholdingTaxLine: IMarketingDocumentWithholdingTaxLine
    {
        public int Doc1LineNum { get; set; }
        public string WTCode { get; set; }
        public decimal TaxableAmount { get; set; }
        public decimal WTAmount { get; set; }
    }
}
