/*
 * Declares a single settable int, AbsoluteEntry.
 */
namespace ContractOne.Domain.Business_Sbo.MarketingDocuments
{
    public interface IMarketingDocumentAttachment
    {
        int AbsoluteEntry { get; set; }

    }
}
