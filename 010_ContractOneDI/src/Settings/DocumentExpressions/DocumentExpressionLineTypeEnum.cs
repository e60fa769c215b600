/*
 * Marks an expression line as a single Value or a Summation; None is 0.
 */
namespace ContractOne.DI.Settings.DocumentExpressions
{
    public enum DocumentExpressionLineTypeEnum
    {
        None = 0,
        Value = 1,
        Summation = 2
    }
}
