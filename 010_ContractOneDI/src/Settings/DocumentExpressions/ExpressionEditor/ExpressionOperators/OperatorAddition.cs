/*
 * Supplies the "+" operator. Its Symbol becomes the line text that expressions are searched for.
 */
using ContractOne.Common.Localizations;

namespace ContractOne.DI.Settings.DocumentExpressions.ExpressionEditor.ExpressionOperators
{
    public class OperatorAddition : IExpressionOperator
    {
        public string Symbol
        {
            get { return "+"; }
        }

        public string Description
        {
            get { return "Adiciona o valor de uma expressão numérica a outra."; }
        }
    }
}
