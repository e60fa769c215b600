/*
 * Plain data holder for a product status: a numeric id with an internal and a user-facing
 * description.
 */
namespace ContractOne.Domain.Undertakings.Products.UndertakingProducts
{
    public class UndertakingProductStatus
    {
        public int Id { get; set; }
        public string Description { get; set; }
        public string UserDescription { get; set; }
    }
}
