/*
 * Ties one serial, given both as a system number and an internal string, to the document line at
 * BaseLineNumber.
 */
namespace ContractOne.DI.Sbo.MarketingDocuments
{
    public class MarketingDocumentSerialNumber : IMarketingDocumentSerialNumber
    {
        public int BaseLineNumber { get; set; }
        public int SystemSerialNumber { get; set; }
        public string InternalSerialNumber { get; set; }
    }
}
