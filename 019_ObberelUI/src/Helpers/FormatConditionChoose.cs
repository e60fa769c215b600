/*
 * Holds one rule for colouring a choose-from-list: a condition kind, the field it reads, one or
 * two bounds and the colours to use. Matches tests a value against the bounds through Compare,
 * which puts nulls first, then compares as numbers when both sides parse as decimal, then as
 * DateTime, else as current-culture text.
 */
using System;
using System.Drawing;
using DevExpress.XtraGrid;

namespace Obberel.UI.Helpers
{
    /// <summary>
    /// A colour for the rows of a choose-from-list whose field meets the condition (equal to,
    /// between Value1 and Value2...).
    /// </summary>
    public class FormatConditionChoose
    {
        public FormatConditionChoose(FormatConditionEnum condition, string fieldName, object value1, object value2, bool applyToRow)
        {
            Condition = condition;
            FieldName = fieldName;
            Value1 = value1;
            Value2 = value2;
            ApplyToRow = applyToRow;
        }

        public FormatConditionEnum Condition { get; }
        public string FieldName { get; }
        public object Value1 { get; }
        public object Value2 { get; }
        public bool ApplyToRow { get; }
        /// <summary>
        /// Both colours start as Color.Empty; Matches never reads them.
        /// </summary>
        public Color BackColor { get; set; } = Color.Empty;
        public Color ForeColor { get; set; } = Color.Empty;

        /// <summary>Whether a value meets the condition (compared as numbers when both are, else as text).</summary>
        public bool Matches(object value)
        {
            // Between and NotBetween include both bounds: with Value1 10 and Value2 20, a value of
            // 20 gives Between true and NotBetween false. Any other condition gives false.
            switch (Condition)
            {
                case FormatConditionEnum.Equal: return Compare(value, Value1) == 0;
                case FormatConditionEnum.NotEqual: return Compare(value, Value1) != 0;
                case FormatConditionEnum.Less: return Compare(value, Value1) < 0;
                case FormatConditionEnum.LessOrEqual: return Compare(value, Value1) <= 0;
                case FormatConditionEnum.Greater: return Compare(value, Value1) > 0;
                case FormatConditionEnum.GreaterOrEqual: return Compare(value, Value1) >= 0;
                case FormatConditionEnum.Between: return Compare(value, Value1) >= 0 && Compare(value, Value2) <= 0;
                case FormatConditionEnum.NotBetween: return Compare(value, Value1) < 0 || Compare(value, Value2) > 0;
                default: return false;
            }
        }

        private static int Compare(object a, object b)
        {
            // Only the tested value has DBNull turned into null; the bounds are compared as they
            // are given.
            if (a is DBNull) a = null;
            // Null sorts below everything: a null value with Value1 5 makes Less true; two nulls
            // are equal.
            if (a == null || b == null) return a == null && b == null ? 0 : a == null ? -1 : 1;
            // Numbers win over text: "9" against "10" gives 9 < 10, where a text comparison would
            // put "9" after "10".
            if (decimal.TryParse(Convert.ToString(a), out var x) && decimal.TryParse(Convert.ToString(b), out var y)) return x.CompareTo(y);
            if (a is DateTime d1 && b is DateTime d2) return d1.CompareTo(d2);
            return string.Compare(Convert.ToString(a), Convert.ToString(b), StringComparison.CurrentCulture);
        }
    }
}
