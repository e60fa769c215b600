/*
 * Kind of extra cost, Cost = 1 or Discount = 2, with None = 0.
 */
namespace ContractOne.DI.ProductExtraCosts;

public enum ProductExtraCostTypeEnum
{
    None = 0,
    Cost = 1,
    Discount = 2
}
