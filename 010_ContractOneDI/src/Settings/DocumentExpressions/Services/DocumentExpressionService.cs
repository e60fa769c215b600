/*
 * Turns an expression text and the available editor lines into a DocumentExpression. It keeps only
 * the lines whose FieldDescription occurs in the text. Create returns null when nothing matches.
 * Update either marks the expression Deleted or replaces its lines and flags it modified.
 */
using System.Collections.Generic;
using System.Linq;
using ContractOne.DI.Factory;

namespace ContractOne.DI.Settings.DocumentExpressions.Services
{
    public class DocumentExpressionService : IDocumentExpressionService
    {
        /// <summary>
        /// If the expression "Valor + Total" comes with lines described "Valor", "Desconto" and
        /// "+", only the "Valor" and "+" lines are kept.
        /// </summary>
        public DocumentExpression CreateDocExpression(List<ExpressionLine> expLines, string expression)
        {
            if (!ExistExpressionLineInExpression(expLines, expression))
                return null;

            var docExpression = DBContractOne.CreateObject<DocumentExpression>();
            docExpression.Expression = expression;
            CreateExpressionLines(docExpression, expLines, expression);
            return docExpression;
        }

        /// <summary>
        /// The same object is always returned, so callers must read its StateRecord to know whether
        /// it was emptied or rewritten.
        /// </summary>
        public DocumentExpression UpdateDocExpression(DocumentExpression docExpression, List<ExpressionLine> expLines, string expression)
        {
            if (!ExistExpressionLineInExpression(expLines, expression))
            {
                docExpression.Expression = string.Empty;
                docExpression.StateRecord = Obberel.DI.eState.Deleted;
                return docExpression;
            }

            // Old lines are marked Deleted but stay in Lines, and the new lines are appended after
            // them.
            RemoveOldExpressionLines(docExpression);
            CreateExpressionLines(docExpression, expLines, expression);
            docExpression.Expression = expression;

            // A previously deleted expression that matches again is brought back as Modified. Any
            // other expression goes through SetModifyState.
            if (Obberel.DI.eState.Deleted.Equals(docExpression.StateRecord)) docExpression.StateRecord = Obberel.DI.eState.Modified;
            else                                                             docExpression.SetModifyState();

            return docExpression;
        }

        private void CreateExpressionLines(DocumentExpression docExpression, List<ExpressionLine> expLines, string expression)
        {
            // string.Contains is a case-sensitive substring test, so "Valor" also matches inside
            // "ValorTotal".
            foreach (var expLine in expLines)
                if (expression.Contains(expLine.FieldDescription)) docExpression.Lines.Add(CreateDocExpLine(expLine));
        }

        private DocumentExpressionLine CreateDocExpLine(ExpressionLine expLine)
        {
            var docExpressionLine = DBContractOne.CreateObject<DocumentExpressionLine>();
            docExpressionLine.DocId = expLine.DocId;
            docExpressionLine.SourceEnum = expLine.SourceEnum;
            docExpressionLine.TypeEnum = expLine.TypeEnum;
            docExpressionLine.DocTableName = expLine.DocTableName;
            docExpressionLine.DocFieldName = expLine.FieldName;
            docExpressionLine.DocFieldDescription = expLine.FieldDescription;
            docExpressionLine.HasDocEntry = expLine.HasDocEntry;
            return docExpressionLine;
        }

        private bool ExistExpressionLineInExpression(List<ExpressionLine> expLines, string expression)
        {
            return expLines.Any() && expLines.Any(c => expression.Contains(c.FieldDescription));
        }

        /// <summary>
        /// Only changes state. The lines remain in the collection so they can be deleted when the
        /// expression is saved.
        /// </summary>
        private void RemoveOldExpressionLines(DocumentExpression docExpression)
        {
            foreach (var expressionLine in docExpression.Lines)
                expressionLine.StateRecord = Obberel.DI.eState.Deleted;
        }
    }
}
