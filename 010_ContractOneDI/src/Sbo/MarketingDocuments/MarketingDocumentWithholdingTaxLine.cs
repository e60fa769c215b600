/*
 * One withholding tax row: code, taxable amount and withheld amount, all written by
 * SetWithholdingTaxLines.
 */
namespace ContractOne.DI.Sbo.MarketingDocuments
{
    public class MarketingDocumentWithholdingTaxLine : IMarketingDocumentWithholdingTaxLine
    {
        public string WTCode { get; set; }

        public decimal TaxableAmount { get; set; }

        public decimal WTAmount { get; set; }
    }
}
