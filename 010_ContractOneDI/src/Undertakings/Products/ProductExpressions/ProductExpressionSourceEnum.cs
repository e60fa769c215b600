/*
 * Expression sources. None is 0, and ProductCharge is the only named source.
 */
namespace ContractOne.DI.Undertakings.Products.ProductExpressions
{
    public enum ProductExpressionSourceEnum
    {
        None = 0,
        ProductCharge = 1,
    }
}
