/*
 * Creates a DocumentExpression from ExpressionLine items and an expression string, or updates a
 * given one with both and returns it.
 */
using System.Collections.Generic;

namespace ContractOne.DI.Settings.DocumentExpressions.Services
{
    public interface IDocumentExpressionService
    {
        DocumentExpression CreateDocExpression(List<ExpressionLine> expLines, string expression);
        DocumentExpression UpdateDocExpression(DocumentExpression docExpression, List<ExpressionLine> expLines, string expression);
    }
}
