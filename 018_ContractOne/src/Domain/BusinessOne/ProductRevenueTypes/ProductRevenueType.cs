/*
 * Pairs a product revenue type id with its description.
 */
namespace ContractOne.Domain.BusinessOne.ProductRevenueTypes
{
    public class ProductRevenueType
    {
        public int Id { get; set; }
        public string Description { get; set; }
    }
}
