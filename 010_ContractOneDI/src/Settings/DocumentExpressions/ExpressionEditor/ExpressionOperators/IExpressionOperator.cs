/*
 * An expression-editor operator, given by its Symbol text and a Description.
 */
namespace ContractOne.DI.Settings.DocumentExpressions.ExpressionEditor.ExpressionOperators
{
    public interface IExpressionOperator
    {
        string Symbol { get; }
        string Description { get; }
    }
}
