/*
 * Extra cost statuses None, Active, Closed and Billed, numbered 0 to 3.
 */
namespace ContractOne.DI.ProductExtraCosts;

public enum ProductExtraCostStatusEnum
{
    None   = 0,
    Active = 1,
    Closed = 2, 
    Billed = 3
}
