/*
 * Parses DevExpress criteria expressions, rewrites them using field captions and evaluates them
 * against objects. GetExpression cleans and re-renders a text expression. GetExpressionEvaluator
 * builds an evaluator for a type, and ExecuteEvaluate runs it and casts the result.
 */
using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Helpers;
using System.Text.RegularExpressions;

namespace ContractOne.UI.Helpers.ExpressionHelpers
{
    public class ExpressionHelper
    {
        public string GetExpression(string expression, List<ContractOne.DI.Settings.DocumentExpressions.ExpressionLine> expLines)
        {
            string strExpression = RemoveSpecialCaracteres(expression);
            CriteriaOperator crit = CriteriaOperator.Parse(strExpression);
            // Parse gives null for empty or whitespace-only criteria, so such input returns an
            // empty string.
            if (crit is null)
                return string.Empty;
            List<Tuple<string, string>> tuples = new List<Tuple<string, string>>();
            foreach (ContractOne.DI.Settings.DocumentExpressions.ExpressionLine line in expLines)
            {
                // Each line adds its FieldDescription as both the caption and the field name.
                tuples.Add(new Tuple<string, string>(line.FieldDescription, line.FieldDescription));
            }
            CaptionCriteriaVisitor visit = new CaptionCriteriaVisitor(tuples, false);
            var result = crit.Accept(visit);
            return result.ToString();
        }

        public ExpressionEvaluator GetExpressionEvaluator<T>(string expression)
        {
            var crit = CriteriaOperator.Parse(expression);
            ExpressionEvaluator evaluator = new ExpressionEvaluator(new EvaluatorContextDescriptorDefault(typeof(T)), crit);
            return evaluator;
        }

        public TT ExecuteEvaluate<T, TT>(ExpressionEvaluator evaluator, T obj)
        {
            var result = evaluator.Evaluate(obj);
            // This is an unboxing cast, so the result must already be of type TT; e.g. an int
            // result with TT of decimal throws InvalidCastException.
            return (TT)result;
        }

        public string RemoveSpecialCaracteres(string text)
        {
            // The match is case-insensitive. It keeps digits, letters including the listed
            // accented ones, whitespace, + - * / = and bracket characters, and deletes everything
            // else, e.g. "[Preço]_1" becomes "[Preço]1".
            return Regex.Replace(text, @"(?i)[^0-9a-záéíóúàèìòùâêîôûãõç\s\+\-\*\/\=\{\}\[\]\(\)]", "");
        }
    }
}
