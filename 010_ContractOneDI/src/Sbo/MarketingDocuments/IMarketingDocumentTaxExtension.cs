/*
 * Tax extension data for a document; only the Incoterms string is exposed.
 */
namespace ContractOne.DI.Sbo.MarketingDocuments
{
    public interface IMarketingDocumentTaxExtension
    {
        string Incoterms { get; set; }
    }
}
