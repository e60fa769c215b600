/*
 * Pairs a down-payment DocEntry with the decimal amount to draw from it.
 */
namespace ContractOne.Domain.Business_Sbo.MarketingDocuments
{
    public interface IMarketingDocumentDownPayment
    {
        int DocEntry { get; set; }
        decimal AmountToDraw { get; set; }
    }
}
