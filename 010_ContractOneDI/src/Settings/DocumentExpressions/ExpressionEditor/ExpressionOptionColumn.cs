/*
 * The Fields group of the expression editor, which shows the field lines supplied by its caller.
 */
using System.Collections.Generic;
using ContractOne.Common;

namespace ContractOne.DI.Settings.DocumentExpressions.ExpressionEditor
{
    public class ExpressionOptionColumn : ExpressionOption
    {
        public ExpressionOptionColumn()
        {
            Lines = new List<ExpressionLine>();    
        }

        public override int Id
        {
            get { return (int)ExpressionOptionTypeEnum.Fields; }
        }

        public override string Description
        {
            get { return "Campos"; }
        }

        /// <summary>
        /// Keeps the caller's list itself rather than a copy and stamps every line with this
        /// group's id. The caller's line objects change as a result.
        /// </summary>
        public override void FillLines(List<ExpressionLine> lines)
        {
            Lines = lines;
            Lines.ForEach(c => c.ExpressionOptionId = Id);
        }
    }
}
