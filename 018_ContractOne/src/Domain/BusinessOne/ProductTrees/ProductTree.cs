/*
 * Holds a product tree's code, name and tree type.
 */
namespace ContractOne.Domain.BusinessOne.ProductTrees
{
    public class ProductTree
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string TreeType { get; set; }
    }
}
