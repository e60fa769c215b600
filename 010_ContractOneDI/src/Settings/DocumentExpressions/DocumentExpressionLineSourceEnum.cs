/*
 * Where an expression line takes its data from; None (0) is the unset default.
 */
namespace ContractOne.DI.Settings.DocumentExpressions
{
    public enum DocumentExpressionLineSourceEnum
    {
        None = 0,
        ProductCharge = 1,
        ContractLine = 2
    }
}
