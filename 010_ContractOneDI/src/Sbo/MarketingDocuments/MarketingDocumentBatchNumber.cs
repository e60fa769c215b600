/*
 * Pairs one batch number and its quantity with the document line given by BaseLineNumber.
 */
namespace ContractOne.DI.Sbo.MarketingDocuments
{
    public class MarketingDocumentBatchNumber : IMarketingDocumentBatchNumber
    {
        public int BaseLineNumber { get; set; }
        public string BatchNumber { get; set; }
        public double Quantity { get; set; }
    }
}
