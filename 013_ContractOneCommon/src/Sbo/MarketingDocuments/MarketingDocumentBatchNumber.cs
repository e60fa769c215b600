/*
 * One batch and its quantity, tied to a document line through BaseLineNumber.
 */
namespace ContractOne.Common.Sbo.MarketingDocuments
{
    public class MarketingDocumentBatchNumber : IMarketingDocumentBatchNumber
    {
        public int BaseLineNumber { get; set; }
        public string BatchNumber { get; set; }
        /// <summary>
        /// This quantity is a double, while line quantities are decimal.
        /// </summary>
        public double Quantity { get; set; }
    }
}
