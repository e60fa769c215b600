
/*
 * Minimum value types, monthly or global, with None as zero.
 */
namespace ContractOne.DI.Contracts {
    public enum MinimumValueTypeEnum {
        None = 0,
        Monthly = 1,
        Global = 2,
    }
}
