/*
 * Withholding tax entry: tax code, taxable base and withheld amount, both amounts decimal.
 */
namespace ContractOne.DI.Sbo.MarketingDocuments
{
    public interface IMarketingDocumentWithholdingTaxLine
    {
        string WTCode { get; set; }
        decimal TaxableAmount { get; set; }
        decimal WTAmount { get; set; }
    }
}
