
/*
 * Ties a serial number, held as a system integer and an internal string, to the line given by
 * BaseLineNumber.
 */
namespace ContractOne.Domain.Business_Sbo.MarketingDocuments
{
    public class MarketingDocumentSerialNumber: IMarketingDocumentSerialNumber
    {
        public int BaseLineNumber { get; set; }
        public int SystemSerialNumber { get; set; }
        public string InternalSerialNumber { get; set; }
    }
}
