/*
 * Batch entry linking a batch number and a double quantity to a line number.
 */
namespace ContractOne.Common.Sbo.MarketingDocuments
{
	public interface IMarketingDocumentBatchNumber
	{
		int BaseLineNumber { get; set; }
		string BatchNumber { get; set; }
		double Quantity { get; set; }
	}
}
