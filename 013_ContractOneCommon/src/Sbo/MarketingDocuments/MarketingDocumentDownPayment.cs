/*
 * Links a down payment, by DocEntry, to the document, together with the amounts to draw from it.
 */
namespace ContractOne.Common.Sbo.MarketingDocuments
{
    public class MarketingDocumentDownPayment : IMarketingDocumentDownPayment
    {
        public int DocEntry { get; set; }
        public decimal AmountToDraw { get; set; }
        public decimal AmountToDrawFC { get; set; }
    }
}
