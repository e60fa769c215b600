/*
 * Describes one batch entry: the base line number, the batch number text and a double quantity.
 */
namespace ContractOne.Domain.Business_Sbo.MarketingDocuments
{
    public interface IMarketingDocumentBatchNumber
    {
        int BaseLineNumber { get; set; }

        string BatchNumber { get; set; }

        double Quantity { get; set; }
    }
}
