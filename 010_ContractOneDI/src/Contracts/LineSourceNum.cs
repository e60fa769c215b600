/*
 * Source of a line: the contract itself or an additive; None is zero.
 */
namespace ContractOne.DI.Contracts {

    public enum LineSourceNum {
        None = 0,
        Contract = 1,
        Additive = 2,
    }
}
