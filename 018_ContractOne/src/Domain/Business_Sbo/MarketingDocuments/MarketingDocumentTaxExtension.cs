/*
 * Holds the Incoterms value that SetTaxExtension writes into the TaxExtension row.
 */
namespace ContractOne.Domain.Business_Sbo.MarketingDocuments;
public class MarketingDocumentTaxExtension : IMarketingDocumentTaxExtension
{
    public string Incoterms { get; set; }
}
