/*
 * Pairs a sale report status id with its description.
 */
namespace ContractOne.Domain.BusinessOne.ProductSaleReportsStatus
{
    public class ProductSaleReportStatus
    {
        public int ID { get; set; }
        public string Description { get; set; }
    }
}
