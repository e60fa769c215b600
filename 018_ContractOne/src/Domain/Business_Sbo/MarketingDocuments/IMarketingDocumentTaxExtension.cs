/*
 * Holds the tax-extension data passed to SetTaxExtension, which is only an optional Incoterms
 * value.
 */
namespace ContractOne.Domain.Business_Sbo.MarketingDocuments
{
    public interface IMarketingDocumentTaxExtension
    {
        string? Incoterms { get; set; }
    }
}
