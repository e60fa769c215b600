/*
 * Readjust type of an additive: none (zero, the default) or price guarantee.
 */
namespace ContractOne.DI.Contracts.Additivies {

    public enum ContractAdditiveReadjustTypeEnum {
        None = 0,
        PriceGuarantee = 1,
    }
}
