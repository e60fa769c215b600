/*
 * Fields or Operators option kind; with no zero member, default(ExpressionOptionTypeEnum) has no
 * name.
 */
namespace ContractOne.DI.Settings.DocumentExpressions
{
    public enum ExpressionOptionTypeEnum
    {
        Fields = 1,
        Operators = 2
    }
}
