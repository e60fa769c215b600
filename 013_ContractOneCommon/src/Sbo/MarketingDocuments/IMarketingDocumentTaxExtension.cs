/*
 * Tax extension of a document: an integer MainUsage and an Incoterms string.
 */
namespace ContractOne.Common.Sbo.MarketingDocuments
{
	public interface IMarketingDocumentTaxExtension
	{
		int MainUsage { get; set; }
		string Incoterms { get; set; }
	}
}
