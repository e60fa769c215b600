/*
 * Holds a DocEntry and the decimal AmountToDraw for one down payment of the document.
 */
namespace ContractOne.DI.Sbo.MarketingDocuments
{
    public class MarketingDocumentDownPayment : IMarketingDocumentDownPayment
    {
        public int DocEntry { get; set; }
        public decimal AmountToDraw { get; set; }
    }
}
