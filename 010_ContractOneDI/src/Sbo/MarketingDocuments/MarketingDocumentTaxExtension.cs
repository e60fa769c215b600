/*
 * Holds the single Incoterms value that SetTaxExtension writes as its only row.
 */
namespace ContractOne.DI.Sbo.MarketingDocuments
{
    public class MarketingDocumentTaxExtension : IMarketingDocumentTaxExtension
    {
        public string Incoterms { get; set; }
    }
}
