/*
 * Serial number assigned to a document line, given as a system number and an internal string.
 */
namespace ContractOne.DI.Sbo.MarketingDocuments
{
    public interface IMarketingDocumentSerialNumber
    {
        int BaseLineNumber { get; set; }
        int SystemSerialNumber { get; set; }
        string InternalSerialNumber { get; set; }
    }
}
