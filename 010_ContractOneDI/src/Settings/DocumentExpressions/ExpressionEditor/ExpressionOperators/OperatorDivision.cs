/*
 * Supplies the "/" operator, whose Symbol is used as both the line name and the searchable text.
 */
namespace ContractOne.DI.Settings.DocumentExpressions.ExpressionEditor.ExpressionOperators
{
    public class OperatorDivision : IExpressionOperator
    {
        public string Symbol
        {
            get { return "/"; }
        }

        public string Description
        {
            get { return "Divide o primeiro operando pelo segundo."; }
        }
    }
}
