
/*
 * Pairs a batch number and its quantity with the document line identified by BaseLineNumber.
 */
namespace ContractOne.Domain.Business_Sbo.MarketingDocuments
{
    public class MarketingDocumentBatchNumber : IMarketingDocumentBatchNumber
    {
        public int BaseLineNumber { get; set; }
        public string BatchNumber { get; set; }
        public double Quantity { get; set; }
    }
}
