/*
 * The Operators group of the expression editor. It is always filled with the four arithmetic
 * operators.
 */
using System.Collections.Generic;
using ContractOne.DI.Settings.DocumentExpressions.ExpressionEditor;
using ContractOne.DI.Settings.DocumentExpressions.ExpressionEditor.ExpressionOperators;

namespace ContractOne.DI.Settings.DocumentExpressions
{
    public class ExpressionOptionOperator : ExpressionOption
    {
        public ExpressionOptionOperator()
        {
            Lines = new List<ExpressionLine>();
        }

        public override int Id
        {
            get { return (int)ExpressionOptionTypeEnum.Operators; }
        }

        public override string Description
        {
            get { return "Operadores"; }
        }

        /// <summary>
        /// Ignores its argument and rebuilds Lines in a fixed order: addition, subtraction,
        /// multiplication, division. Repeated calls therefore leave exactly four lines.
        /// </summary>
        public override void FillLines(List<ExpressionLine> lines)
        {
            Lines.Clear();
       
            Lines.Add(CreateExpressionLineOperator(new OperatorAddition()));
            Lines.Add(CreateExpressionLineOperator(new OperatorSubtraction()));
            Lines.Add(CreateExpressionLineOperator(new OperatorMultiplication()));
            Lines.Add(CreateExpressionLineOperator(new OperatorDivision()));
        }

        /// <summary>
        /// The symbol fills both FieldName and FieldDescription, so an expression containing "+"
        /// matches the addition line.
        /// </summary>
        private ExpressionLine CreateExpressionLineOperator(IExpressionOperator expOperator)
        {
            var expLine = new ExpressionLine();
            expLine.ExpressionOptionId = Id;
            expLine.FieldName = expOperator.Symbol;
            expLine.FieldDescription = expOperator.Symbol;
            expLine.Description = expOperator.Description;
            return expLine;
        }
    }
}
