/*
 * Describes one withholding-tax line: an optional tax code plus decimal taxable and withheld
 * amounts.
 */
namespace ContractOne.Domain.Business_Sbo.MarketingDocuments
{
    public interface IMarketingDocumentWithholdingTaxLine
    {
        string? WTCode { get; set; }

        decimal TaxableAmount { get; set; }

        decimal WTAmount { get; set; }
    }
}
