/*
 * Line process types: none (zero, the default) or price guarantee.
 */
namespace ContractOne.DI.Contracts {

    public enum LineProcessTypeEnum {
        None = 0,
        PriceGuarantee = 1,
    }
}
