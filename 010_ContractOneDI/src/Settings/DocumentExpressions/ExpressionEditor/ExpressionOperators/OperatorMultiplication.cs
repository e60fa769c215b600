/*
 * Supplies the "*" operator, whose Symbol is used as both the line name and the searchable text.
 */
namespace ContractOne.DI.Settings.DocumentExpressions.ExpressionEditor.ExpressionOperators
{
    public class OperatorMultiplication : IExpressionOperator
    {
        public string Symbol
        {
            get { return "*"; }
        }

        public string Description
        {
            get { return "Multiplica o valor de duas expressões."; }
        }
    }
}
