/*
 * Rewrites the property names inside a DevExpress filter criteria tree using a list of name pairs.
 * When toCaptions is true it turns field names (Item1) into captions (Item2), and when it is false
 * it turns captions back into field names.
 */
using DevExpress.Data.Filtering;

using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.UI.Helpers.ExpressionHelpers
{
    public class CaptionCriteriaVisitor : DevExpress.Data.Filtering.Helpers.ClientCriteriaVisitorBase
    {
        readonly List<Tuple<string, string>> map;
        readonly bool toCaptions;
        public CaptionCriteriaVisitor(List<Tuple<string, string>> map, bool toCaptions)
        {
            this.map = map;
            this.toCaptions = toCaptions;
        }
        /// <summary>
        /// Matching is ordinal and case-sensitive, and the first matching pair wins. For example,
        /// with the pair (Name, Nome) and toCaptions true, [Name] becomes [Nome]; a name with no
        /// match is returned unchanged.
        /// </summary>
        protected override CriteriaOperator Visit(OperandProperty theOperand)
        {
            if (toCaptions)
            {
                var tuple = map.FirstOrDefault(i => string.Equals(i.Item1, theOperand.PropertyName, StringComparison.Ordinal));
                if (tuple != null)
                {
                    return new OperandProperty(tuple.Item2);
                }
            }
            else
            {
                var tuple = map.FirstOrDefault(i => string.Equals(i.Item2, theOperand.PropertyName, StringComparison.Ordinal));
                if (tuple != null)
                {
                    return new OperandProperty(tuple.Item1);
                }
            }
            return theOperand;
        }
    }
}
