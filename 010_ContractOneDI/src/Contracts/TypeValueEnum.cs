/*
 * Whether a figure is a percentage or a value; None is zero.
 */
namespace ContractOne.DI.Contracts {
    public enum TypeValueEnum {
        None = 0,
        Percentage = 1,
        Value = 2,
    }
}
