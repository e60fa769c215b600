/*
 * Carries one withholding tax row. SetWithholdingTaxLines writes all three properties, formatting
 * the decimals through ConvertToDecimalXml.
 */
namespace ContractOne.Domain.Business_Sbo.MarketingDocuments;
public class MarketingDocumentWithholdingTaxLine : IMarketingDocumentWithholdingTaxLine
{
    public string WTCode { get; set; }
    public decimal TaxableAmount { get; set; }
    public decimal WTAmount { get; set; }
}
