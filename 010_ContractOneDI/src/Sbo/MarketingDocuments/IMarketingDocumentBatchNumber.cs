/*
 * Batch allocation tied to a document line by BaseLineNumber, with a quantity of type double.
 */
namespace ContractOne.DI.Sbo.MarketingDocuments
{
    public interface IMarketingDocumentBatchNumber
    {
        int BaseLineNumber { get; set; }
        string BatchNumber { get; set; }
        double Quantity { get; set; }
    }
}
