/*
 * Readjust type of a contract additive: none is 0 and price guarantee is 1.
 */
namespace ContractOne.Domain.Enums
{
    public enum ContractAdditiveReadjustTypeEnum
    {
        None,
        PriceGuarantee
    }
}
