
/*
 * Names a down payment by DocEntry, with the decimal amount to draw from it.
 */
namespace ContractOne.Domain.Business_Sbo.MarketingDocuments
{
    public class MarketingDocumentDownPayment : IMarketingDocumentDownPayment
    {

        public int DocEntry { get; set; }
        public decimal AmountToDraw { get; set; }
    }
}
