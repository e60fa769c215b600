/*
 * One serial number for a document line, matched through BaseLineNumber, carrying both its system
 * and internal numbers.
 */
namespace ContractOne.Common.Sbo.MarketingDocuments
{
    public class MarketingDocumentSerialNumber : IMarketingDocumentSerialNumber
    {
        public int BaseLineNumber { get; set; }
        public int SystemSerialNumber { get; set; }
        public string InternalSerialNumber { get; set; }
    }
}
