/*
 * Tells whether a line came from the contract itself or from an additive.
 */
namespace ContractOne.Domain.Enums
{
    public enum LineSourceNum
    {
        None = 0,
        Contract = 1,
        Additive = 2,
    }
}
