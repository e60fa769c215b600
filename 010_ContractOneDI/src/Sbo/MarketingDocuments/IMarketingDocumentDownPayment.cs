/*
 * Down payment drawn against the document, identified by DocEntry, with the amount to apply.
 */
namespace ContractOne.DI.Sbo.MarketingDocuments
{
    public interface IMarketingDocumentDownPayment
    {
        int DocEntry { get; set; }
        decimal AmountToDraw { get; set; }
    }
}
