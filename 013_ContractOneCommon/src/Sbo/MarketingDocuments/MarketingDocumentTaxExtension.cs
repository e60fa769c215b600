/*
 * Carries MainUsage and Incoterms, which SetTaxExtension writes only when nonzero or non-empty.
 */
namespace ContractOne.Common.Sbo.MarketingDocuments 
{
    public class MarketingDocumentTaxExtension : IMarketingDocumentTaxExtension
    {
        public int MainUsage { get; set ; }
        public string Incoterms { get; set; }
    }
}
