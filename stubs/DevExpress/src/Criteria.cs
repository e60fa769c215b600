// Replacement for DevExpress (commercial, not served), on plain WinForms: written from its callers, not from DevExpress' source.
using System.ComponentModel;
using System.Globalization;
using System.Text;

namespace DevExpress.Data.Filtering
{
    /// <summary>
    /// Parses filter and expression text into a tree of property, value, binary, group, unary and
    /// function nodes, evaluates that tree against a row and prints it back as text. Parser reads
    /// the text by recursive descent, from Or down through And, Not, comparison, additive,
    /// multiplicative and unary levels to single operands, and numbers each ? placeholder from the
    /// parameters in order. Evaluation passes one field-lookup function down the tree;
    /// CriteriaOperator.Evaluate and ExpressionEvaluator supply it, and both turn DBNull into null.
    /// ClientCriteriaVisitorBase copies a tree node by node, and overriding one of its Visit
    /// methods replaces those nodes.
    /// </summary>
    public enum BinaryOperatorType { Equal, NotEqual, Greater, Less, LessOrEqual, GreaterOrEqual, Like, BitwiseAnd, BitwiseOr, BitwiseXor, Divide, Modulo, Multiply, Plus, Minus }
    public enum GroupOperatorType { And, Or }
    public enum UnaryOperatorType { BitwiseNot, Plus, Minus, Not, IsNull }

    /// <summary>A filter / calculated-field expression: [Field] names, constants, arithmetic, comparisons, And/Or/Not and a few functions.</summary>
    public abstract class CriteriaOperator
    {
        public static CriteriaOperator Parse(string text, params object[] parameters) => string.IsNullOrWhiteSpace(text) ? null : new Parser(text, parameters).ParseAll();
        public static string ToString(CriteriaOperator op) => ReferenceEquals(op, null) ? "" : op.ToString();
        /// <summary>
        /// In this stub And and Or always return a GroupOperator, even when every operand is null
        /// or only one is left. DevExpress returns null when every operand is null and returns the
        /// single operand itself when only one remains.
        /// </summary>
        public static CriteriaOperator And(params CriteriaOperator[] ops) => new GroupOperator(GroupOperatorType.And, ops.Where(o => !ReferenceEquals(o, null)));
        public static CriteriaOperator Or(params CriteriaOperator[] ops) => new GroupOperator(GroupOperatorType.Or, ops.Where(o => !ReferenceEquals(o, null)));
        public abstract CriteriaOperator Accept(Helpers.ClientCriteriaVisitorBase visitor);
        internal abstract object Eval(Func<string, object> field);
        /// <summary>Evaluates against a row (its fields by name; with a view, its columns too).</summary>
        public object Evaluate(object row, XtraGrid.Views.Base.ColumnView view = null)
            => Eval(name =>
            {
                var c = view?.Columns.ColumnByFieldName(name);
                if (c != null && c.IsUnbound) { int i = view.List.IndexOf(row); return i >= 0 ? view.GetValueByIndex(i, c) : null; }
                return XtraGrid.Views.Base.ColumnView.GetFieldValue(row, name);
            });
        internal static string Quote(object v)
        {
            if (v == null || v is DBNull) return "null";
            if (v is string s) return "'" + s.Replace("'", "''") + "'";
            if (v is bool b) return b ? "True" : "False";
            if (v is DateTime d) return "#" + d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "#";
            if (v is IFormattable f) return f.ToString(null, CultureInfo.InvariantCulture);
            return v.ToString();
        }
        internal static bool Truth(object v) => v is bool b ? b : v != null && !(v is DBNull) && (v is string s ? s.Length > 0 : Convert.ToDecimal(v) != 0);
    }

    public class OperandProperty : CriteriaOperator
    {
        public OperandProperty() { }
        public OperandProperty(string propertyName) { PropertyName = propertyName; }
        public string PropertyName { get; set; }
        public override CriteriaOperator Accept(Helpers.ClientCriteriaVisitorBase visitor) => visitor.VisitInternal(this);
        internal override object Eval(Func<string, object> field) { var v = field(PropertyName); return v is DBNull ? null : v; }
        public override string ToString() => "[" + PropertyName + "]";
    }
    public class OperandValue : CriteriaOperator
    {
        public OperandValue() { }
        public OperandValue(object value) { Value = value; }
        public object Value { get; set; }
        public override CriteriaOperator Accept(Helpers.ClientCriteriaVisitorBase visitor) => visitor.VisitInternal(this);
        internal override object Eval(Func<string, object> field) => Value;
        public override string ToString() => Quote(Value);
    }
    public class ConstantValue : OperandValue { public ConstantValue() { } public ConstantValue(object value) : base(value) { } }

    public class BinaryOperator : CriteriaOperator
    {
        public BinaryOperator() { }
        public BinaryOperator(CriteriaOperator left, CriteriaOperator right, BinaryOperatorType type) { LeftOperand = left; RightOperand = right; OperatorType = type; }
        public BinaryOperator(string propertyName, object value, BinaryOperatorType type = BinaryOperatorType.Equal) : this(new OperandProperty(propertyName), new OperandValue(value), type) { }
        public CriteriaOperator LeftOperand { get; set; }
        public CriteriaOperator RightOperand { get; set; }
        public BinaryOperatorType OperatorType { get; set; }
        public override CriteriaOperator Accept(Helpers.ClientCriteriaVisitorBase visitor) => visitor.VisitInternal(this);
        internal override object Eval(Func<string, object> field)
        {
            var a = LeftOperand.Eval(field); var b = RightOperand.Eval(field);
            switch (OperatorType)
            {
                case BinaryOperatorType.Equal: return Compare(a, b) == 0;
                case BinaryOperatorType.NotEqual: return Compare(a, b) != 0;
                case BinaryOperatorType.Greater: return a != null && b != null && Compare(a, b) > 0;
                case BinaryOperatorType.Less: return a != null && b != null && Compare(a, b) < 0;
                case BinaryOperatorType.GreaterOrEqual: return a != null && b != null && Compare(a, b) >= 0;
                case BinaryOperatorType.LessOrEqual: return a != null && b != null && Compare(a, b) <= 0;
                case BinaryOperatorType.Like:
                    if (a == null || b == null) return false;
                    var pattern = "^" + System.Text.RegularExpressions.Regex.Escape(Convert.ToString(b)).Replace("%", ".*").Replace("_", ".") + "$";
                    return System.Text.RegularExpressions.Regex.IsMatch(Convert.ToString(a), pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                default: return Arith(a, b, OperatorType);
            }
        }
        internal static int Compare(object a, object b)
        {
            if (a == null || b == null) return a == null && b == null ? 0 : (a == null ? -1 : 1);
            if (IsNumber(a) && IsNumber(b)) return Convert.ToDecimal(a).CompareTo(Convert.ToDecimal(b));
            if (a is DateTime da && b is DateTime db) return da.CompareTo(db);
            if (a is bool ba && b is bool bb) return ba.CompareTo(bb);
            return string.Compare(Convert.ToString(a, CultureInfo.InvariantCulture), Convert.ToString(b, CultureInfo.InvariantCulture), StringComparison.Ordinal);
        }
        internal static bool IsNumber(object v) => v is int || v is long || v is short || v is byte || v is decimal || v is double || v is float || v is uint || v is ulong || v is ushort || v is sbyte;
        static object Arith(object a, object b, BinaryOperatorType op)
        {
            if (a == null || b == null) return null;
            if (op == BinaryOperatorType.Plus && (a is string || b is string)) return Convert.ToString(a) + Convert.ToString(b);
            if (a is double || b is double || a is float || b is float)
            {
                double x = Convert.ToDouble(a), y = Convert.ToDouble(b);
                switch (op) { case BinaryOperatorType.Plus: return x + y; case BinaryOperatorType.Minus: return x - y; case BinaryOperatorType.Multiply: return x * y; case BinaryOperatorType.Divide: return x / y; case BinaryOperatorType.Modulo: return x % y; }
            }
            else if (a is decimal || b is decimal)
            {
                decimal x = Convert.ToDecimal(a), y = Convert.ToDecimal(b);
                switch (op) { case BinaryOperatorType.Plus: return x + y; case BinaryOperatorType.Minus: return x - y; case BinaryOperatorType.Multiply: return x * y; case BinaryOperatorType.Divide: return x / y; case BinaryOperatorType.Modulo: return x % y; }
            }
            else if (a is long || b is long)
            {
                long x = Convert.ToInt64(a), y = Convert.ToInt64(b);
                switch (op) { case BinaryOperatorType.Plus: return x + y; case BinaryOperatorType.Minus: return x - y; case BinaryOperatorType.Multiply: return x * y; case BinaryOperatorType.Divide: return x / y; case BinaryOperatorType.Modulo: return x % y; case BinaryOperatorType.BitwiseAnd: return x & y; case BinaryOperatorType.BitwiseOr: return x | y; case BinaryOperatorType.BitwiseXor: return x ^ y; }
            }
            else
            {
                int x = Convert.ToInt32(a), y = Convert.ToInt32(b);
                switch (op) { case BinaryOperatorType.Plus: return x + y; case BinaryOperatorType.Minus: return x - y; case BinaryOperatorType.Multiply: return x * y; case BinaryOperatorType.Divide: return x / y; case BinaryOperatorType.Modulo: return x % y; case BinaryOperatorType.BitwiseAnd: return x & y; case BinaryOperatorType.BitwiseOr: return x | y; case BinaryOperatorType.BitwiseXor: return x ^ y; }
            }
            return null;
        }
        public override string ToString()
        {
            string s;
            switch (OperatorType)
            {
                case BinaryOperatorType.Equal: s = "="; break; case BinaryOperatorType.NotEqual: s = "<>"; break; case BinaryOperatorType.Greater: s = ">"; break;
                case BinaryOperatorType.Less: s = "<"; break; case BinaryOperatorType.LessOrEqual: s = "<="; break; case BinaryOperatorType.GreaterOrEqual: s = ">="; break;
                case BinaryOperatorType.Like: s = "Like"; break; case BinaryOperatorType.BitwiseAnd: s = "&"; break; case BinaryOperatorType.BitwiseOr: s = "|"; break;
                case BinaryOperatorType.BitwiseXor: s = "^"; break; case BinaryOperatorType.Divide: s = "/"; break; case BinaryOperatorType.Modulo: s = "%"; break;
                case BinaryOperatorType.Multiply: s = "*"; break; case BinaryOperatorType.Plus: s = "+"; break; default: s = "-"; break;
            }
            return Wrap(LeftOperand) + " " + s + " " + Wrap(RightOperand);
        }
        internal static string Wrap(CriteriaOperator op) => op is BinaryOperator || op is GroupOperator ? "(" + op + ")" : Convert.ToString(op);
    }
    public class GroupOperator : CriteriaOperator
    {
        public GroupOperator() { }
        public GroupOperator(GroupOperatorType type, IEnumerable<CriteriaOperator> operands) { OperatorType = type; Operands = new List<CriteriaOperator>(operands); }
        public GroupOperator(GroupOperatorType type, params CriteriaOperator[] operands) : this(type, (IEnumerable<CriteriaOperator>)operands) { }
        public GroupOperatorType OperatorType { get; set; }
        public List<CriteriaOperator> Operands { get; set; } = new List<CriteriaOperator>();
        public override CriteriaOperator Accept(Helpers.ClientCriteriaVisitorBase visitor) => visitor.VisitInternal(this);
        internal override object Eval(Func<string, object> field) => OperatorType == GroupOperatorType.And ? Operands.All(o => Truth(o.Eval(field))) : Operands.Any(o => Truth(o.Eval(field)));
        public override string ToString() => string.Join(OperatorType == GroupOperatorType.And ? " And " : " Or ", Operands.Select(BinaryOperator.Wrap));
    }
    public class UnaryOperator : CriteriaOperator
    {
        public UnaryOperator() { }
        public UnaryOperator(UnaryOperatorType type, CriteriaOperator operand) { OperatorType = type; Operand = operand; }
        public UnaryOperatorType OperatorType { get; set; }
        public CriteriaOperator Operand { get; set; }
        public override CriteriaOperator Accept(Helpers.ClientCriteriaVisitorBase visitor) => visitor.VisitInternal(this);
        internal override object Eval(Func<string, object> field)
        {
            var v = Operand.Eval(field);
            switch (OperatorType)
            {
                case UnaryOperatorType.Not: return !Truth(v);
                case UnaryOperatorType.IsNull: return v == null;
                case UnaryOperatorType.Minus: return v == null ? null : v is int i ? -i : v is long l ? -l : v is double d ? -d : (object)(-Convert.ToDecimal(v));
                case UnaryOperatorType.BitwiseNot: return v == null ? null : (object)~Convert.ToInt64(v);
                default: return v;
            }
        }
        public override string ToString() => OperatorType == UnaryOperatorType.IsNull ? BinaryOperator.Wrap(Operand) + " Is Null" : (OperatorType == UnaryOperatorType.Not ? "Not " : OperatorType == UnaryOperatorType.Minus ? "-" : OperatorType == UnaryOperatorType.BitwiseNot ? "~" : "+") + BinaryOperator.Wrap(Operand);
    }
    public enum FunctionOperatorType { Iif, IsNull, IsNullOrEmpty, Trim, Len, Upper, Lower, Concat, Contains, StartsWith, EndsWith, Abs, Round, ToStr, Substring, Now, Today, Custom }
    public class FunctionOperator : CriteriaOperator
    {
        public FunctionOperator() { }
        public FunctionOperator(FunctionOperatorType type, IEnumerable<CriteriaOperator> operands) { OperatorType = type; Operands = new List<CriteriaOperator>(operands); }
        public FunctionOperatorType OperatorType { get; set; }
        public List<CriteriaOperator> Operands { get; set; } = new List<CriteriaOperator>();
        public override CriteriaOperator Accept(Helpers.ClientCriteriaVisitorBase visitor) => visitor.VisitInternal(this);
        internal override object Eval(Func<string, object> field)
        {
            object a(int i) => i < Operands.Count ? Operands[i].Eval(field) : null;
            string s(int i) => Convert.ToString(a(i));
            switch (OperatorType)
            {
                case FunctionOperatorType.Iif:
                    for (int i = 0; i + 1 < Operands.Count; i += 2) if (Truth(a(i))) return a(i + 1);
                    return Operands.Count % 2 == 1 ? a(Operands.Count - 1) : null;
                case FunctionOperatorType.IsNull: return Operands.Count == 1 ? (object)(a(0) == null) : a(0) ?? a(1);
                case FunctionOperatorType.IsNullOrEmpty: return string.IsNullOrEmpty(s(0));
                case FunctionOperatorType.Trim: return a(0) == null ? null : s(0).Trim();
                case FunctionOperatorType.Len: return a(0) == null ? null : (object)s(0).Length;
                case FunctionOperatorType.Upper: return a(0) == null ? null : s(0).ToUpper();
                case FunctionOperatorType.Lower: return a(0) == null ? null : s(0).ToLower();
                case FunctionOperatorType.Concat: return string.Concat(Operands.Select(o => Convert.ToString(o.Eval(field))));
                case FunctionOperatorType.Contains: return s(0).IndexOf(s(1), StringComparison.CurrentCultureIgnoreCase) >= 0;
                case FunctionOperatorType.StartsWith: return s(0).StartsWith(s(1), StringComparison.CurrentCultureIgnoreCase);
                case FunctionOperatorType.EndsWith: return s(0).EndsWith(s(1), StringComparison.CurrentCultureIgnoreCase);
                case FunctionOperatorType.Abs: return a(0) == null ? null : (object)Math.Abs(Convert.ToDecimal(a(0)));
                case FunctionOperatorType.Round: return a(0) == null ? null : (object)Math.Round(Convert.ToDecimal(a(0)), Operands.Count > 1 ? Convert.ToInt32(a(1)) : 0, MidpointRounding.AwayFromZero);
                case FunctionOperatorType.ToStr: return s(0);
                case FunctionOperatorType.Substring: return Operands.Count > 2 ? s(0).Substring(Convert.ToInt32(a(1)), Convert.ToInt32(a(2))) : s(0).Substring(Convert.ToInt32(a(1)));
                case FunctionOperatorType.Now: return DateTime.Now;
                case FunctionOperatorType.Today: return DateTime.Today;
                default: return null;
            }
        }
        public override string ToString() => OperatorType + "(" + string.Join(", ", Operands) + ")";
    }

    /// <summary>Recursive-descent parser of the expression text.</summary>
    internal class Parser
    {
        readonly string t; int p; readonly object[] parameters; int paramIndex;
        public Parser(string text, object[] parameters) { t = text; this.parameters = parameters ?? new object[0]; }
        /// <summary>
        /// Parse errors here throw FormatException, while DevExpress throws its
        /// CriteriaParserException. Callers that catch the DevExpress exception type will not catch
        /// these errors.
        /// </summary>
        public CriteriaOperator ParseAll() { var r = Or(); Skip(); if (p < t.Length) throw new FormatException("Unexpected '" + t.Substring(p) + "' in expression: " + t); return r; }
        void Skip() { while (p < t.Length && char.IsWhiteSpace(t[p])) p++; }
        bool Word(string w)
        {
            Skip();
            if (string.Compare(t, p, w, 0, w.Length, StringComparison.OrdinalIgnoreCase) == 0 && (p + w.Length >= t.Length || !char.IsLetterOrDigit(t[p + w.Length]))) { p += w.Length; return true; }
            return false;
        }
        bool Sym(string s) { Skip(); if (string.CompareOrdinal(t, p, s, 0, s.Length) == 0) { p += s.Length; return true; } return false; }
        CriteriaOperator Or() { var l = And(); while (Word("Or") || Sym("||")) l = Combine(GroupOperatorType.Or, l, And()); return l; }
        CriteriaOperator And() { var l = Not(); while (Word("And") || Sym("&&")) l = Combine(GroupOperatorType.And, l, Not()); return l; }
        static CriteriaOperator Combine(GroupOperatorType type, CriteriaOperator l, CriteriaOperator r)
        {
            if (l is GroupOperator g && g.OperatorType == type) { g.Operands.Add(r); return g; }
            return new GroupOperator(type, l, r);
        }
        CriteriaOperator Not() { if (Word("Not") || (Peek('!') && !PeekAt(1, '=') && Sym("!"))) return new UnaryOperator(UnaryOperatorType.Not, Not()); return Comparison(); }
        bool Peek(char c) { Skip(); return p < t.Length && t[p] == c; }
        bool PeekAt(int off, char c) => p + off < t.Length && t[p + off] == c;
        /// <summary>
        /// Between and In come back from this stub as GroupOperators built from BinaryOperators.
        /// Between becomes an And of &gt;= and &lt;=, and In becomes an Or of equalities, with the
        /// left operand shared by each comparison. DevExpress parses them into its BetweenOperator
        /// and InOperator classes, which this stub does not define, so visitors and ToString see a
        /// different tree.
        /// </summary>
        CriteriaOperator Comparison()
        {
            var l = Additive();
            while (true)
            {
                if (Sym("==") || Sym("=")) l = new BinaryOperator(l, Additive(), BinaryOperatorType.Equal);
                else if (Sym("<>") || Sym("!=")) l = new BinaryOperator(l, Additive(), BinaryOperatorType.NotEqual);
                else if (Sym("<=")) l = new BinaryOperator(l, Additive(), BinaryOperatorType.LessOrEqual);
                else if (Sym(">=")) l = new BinaryOperator(l, Additive(), BinaryOperatorType.GreaterOrEqual);
                else if (Sym("<")) l = new BinaryOperator(l, Additive(), BinaryOperatorType.Less);
                else if (Sym(">")) l = new BinaryOperator(l, Additive(), BinaryOperatorType.Greater);
                else if (Word("Like")) l = new BinaryOperator(l, Additive(), BinaryOperatorType.Like);
                else if (Word("Is")) { bool not = Word("Not"); if (!Word("Null")) throw new FormatException("Null expected"); l = new UnaryOperator(UnaryOperatorType.IsNull, l); if (not) l = new UnaryOperator(UnaryOperatorType.Not, l); }
                else if (Word("Between")) { Expect("("); var a = Or(); Expect(","); var b = Or(); Expect(")"); l = new GroupOperator(GroupOperatorType.And, new BinaryOperator(l, a, BinaryOperatorType.GreaterOrEqual), new BinaryOperator(l, b, BinaryOperatorType.LessOrEqual)); }
                else if (Word("In")) { Expect("("); var ops = new List<CriteriaOperator>(); do ops.Add(new BinaryOperator(l, Or(), BinaryOperatorType.Equal)); while (Sym(",")); Expect(")"); l = new GroupOperator(GroupOperatorType.Or, ops); }
                else return l;
            }
        }
        CriteriaOperator Additive()
        {
            var l = Multiplicative();
            while (true)
            {
                if (Sym("+")) l = new BinaryOperator(l, Multiplicative(), BinaryOperatorType.Plus);
                else if (Sym("-")) l = new BinaryOperator(l, Multiplicative(), BinaryOperatorType.Minus);
                else if (Sym("|") && !Peek('|')) l = new BinaryOperator(l, Multiplicative(), BinaryOperatorType.BitwiseOr);
                else if (Sym("^")) l = new BinaryOperator(l, Multiplicative(), BinaryOperatorType.BitwiseXor);
                else return l;
            }
        }
        CriteriaOperator Multiplicative()
        {
            var l = Unary();
            while (true)
            {
                if (Sym("*")) l = new BinaryOperator(l, Unary(), BinaryOperatorType.Multiply);
                else if (Sym("/")) l = new BinaryOperator(l, Unary(), BinaryOperatorType.Divide);
                else if (Sym("%")) l = new BinaryOperator(l, Unary(), BinaryOperatorType.Modulo);
                else if (Peek('&') && !PeekAt(1, '&') && Sym("&")) l = new BinaryOperator(l, Unary(), BinaryOperatorType.BitwiseAnd);
                else return l;
            }
        }
        CriteriaOperator Unary()
        {
            if (Sym("-")) return new UnaryOperator(UnaryOperatorType.Minus, Unary());
            if (Sym("+")) return Unary();
            if (Sym("~")) return new UnaryOperator(UnaryOperatorType.BitwiseNot, Unary());
            return Primary();
        }
        void Expect(string s) { if (!Sym(s)) throw new FormatException("'" + s + "' expected in expression: " + t); }
        CriteriaOperator Primary()
        {
            Skip();
            if (p >= t.Length) throw new FormatException("Unexpected end of expression: " + t);
            char c = t[p];
            if (c == '(') { p++; var e = Or(); Expect(")"); return e; }
            if (c == '[' || c == '{')
            {
                char close = c == '[' ? ']' : '}';
                int end = t.IndexOf(close, p + 1);
                if (end < 0) throw new FormatException("'" + close + "' expected in expression: " + t);
                var name = t.Substring(p + 1, end - p - 1); p = end + 1;
                return new OperandProperty(name);
            }
            if (c == '\'')
            {
                var sb = new StringBuilder(); p++;
                while (p < t.Length) { if (t[p] == '\'') { if (PeekAt(1, '\'')) { sb.Append('\''); p += 2; continue; } p++; return new OperandValue(sb.ToString()); } sb.Append(t[p++]); }
                throw new FormatException("Unterminated string in expression: " + t);
            }
            if (c == '#') { int end = t.IndexOf('#', p + 1); var d = DateTime.Parse(t.Substring(p + 1, end - p - 1), CultureInfo.InvariantCulture); p = end + 1; return new OperandValue(d); }
            if (c == '?') { p++; return new OperandValue(paramIndex < parameters.Length ? parameters[paramIndex++] : null); }
            if (char.IsDigit(c) || c == '.')
            {
                int start = p;
                while (p < t.Length && (char.IsDigit(t[p]) || t[p] == '.')) p++;
                var num = t.Substring(start, p - start);
                char suffix = p < t.Length ? char.ToLowerInvariant(t[p]) : '\0';
                if (suffix == 'm') { p++; return new OperandValue(decimal.Parse(num, CultureInfo.InvariantCulture)); }
                if (suffix == 'd' || suffix == 'f') { p++; return new OperandValue(double.Parse(num, CultureInfo.InvariantCulture)); }
                if (num.Contains(".")) return new OperandValue(decimal.Parse(num, CultureInfo.InvariantCulture));
                return long.TryParse(num, out var l) && l <= int.MaxValue ? new OperandValue((int)l) : new OperandValue(decimal.Parse(num, CultureInfo.InvariantCulture));
            }
            if (char.IsLetter(c) || c == '_')
            {
                int start = p;
                while (p < t.Length && (char.IsLetterOrDigit(t[p]) || t[p] == '_' || t[p] == '.')) p++;
                var id = t.Substring(start, p - start);
                if (id.Equals("True", StringComparison.OrdinalIgnoreCase)) return new OperandValue(true);
                if (id.Equals("False", StringComparison.OrdinalIgnoreCase)) return new OperandValue(false);
                if (id.Equals("Null", StringComparison.OrdinalIgnoreCase)) return new OperandValue(null);
                if (Peek('('))
                {
                    p++;
                    var args = new List<CriteriaOperator>();
                    if (!Sym(")")) { do args.Add(Or()); while (Sym(",")); Expect(")"); }
                    // An unknown function name becomes FunctionOperatorType.Custom, and the name
                    // is not kept: the node prints as Custom(...) and evaluates to null.
                    // DevExpress keeps a custom function's name as its first operand and calls the
                    // registered function.
                    if (!Enum.TryParse(id, true, out FunctionOperatorType f)) f = id.Equals("If", StringComparison.OrdinalIgnoreCase) ? FunctionOperatorType.Iif : id.Equals("LocalDateTimeNow", StringComparison.OrdinalIgnoreCase) ? FunctionOperatorType.Now : id.Equals("LocalDateTimeToday", StringComparison.OrdinalIgnoreCase) ? FunctionOperatorType.Today : FunctionOperatorType.Custom;
                    return new FunctionOperator(f, args);
                }
                return new OperandProperty(id);
            }
            throw new FormatException("Unexpected '" + c + "' in expression: " + t);
        }
    }

    /// <summary>Describes how an evaluator reads properties of its rows.</summary>
    public class EvaluatorContextDescriptor
    {
        public virtual object GetPropertyValue(object source, string propertyPath) => XtraGrid.Views.Base.ColumnView.GetFieldValue(source, propertyPath);
    }
    public class EvaluatorContextDescriptorDefault : EvaluatorContextDescriptor
    {
        public EvaluatorContextDescriptorDefault(Type type) { Type = type; }
        public EvaluatorContextDescriptorDefault(PropertyDescriptorCollection properties) { Properties = properties; }
        public Type Type { get; }
        public PropertyDescriptorCollection Properties { get; }
        public override object GetPropertyValue(object source, string propertyPath)
        {
            var p = Properties?.Find(propertyPath, true);
            return p != null ? p.GetValue(source) : base.GetPropertyValue(source, propertyPath);
        }
    }
    /// <summary>Evaluates a criteria expression against objects.</summary>
    public class ExpressionEvaluator
    {
        readonly EvaluatorContextDescriptor descriptor;
        readonly CriteriaOperator criteria;
        public ExpressionEvaluator(EvaluatorContextDescriptor descriptor, CriteriaOperator criteria) { this.descriptor = descriptor; this.criteria = criteria; }
        public ExpressionEvaluator(PropertyDescriptorCollection properties, CriteriaOperator criteria) : this(new EvaluatorContextDescriptorDefault(properties), criteria) { }
        public ExpressionEvaluator(PropertyDescriptorCollection properties, string criteria) : this(properties, CriteriaOperator.Parse(criteria)) { }
        public object Evaluate(object obj) => ReferenceEquals(criteria, null) ? null : criteria.Eval(name => { var v = descriptor.GetPropertyValue(obj, name); return v is DBNull ? null : v; });
        public bool Fit(object obj) => CriteriaOperator.Truth(Evaluate(obj));
    }
}

namespace DevExpress.Data.Filtering.Helpers
{
    /// <summary>Rebuilds an expression tree; override Visit methods to change nodes.</summary>
    public abstract class ClientCriteriaVisitorBase
    {
        protected virtual CriteriaOperator Visit(OperandProperty theOperand) => theOperand;
        protected virtual CriteriaOperator Visit(OperandValue theOperand) => theOperand;
        protected virtual CriteriaOperator Visit(BinaryOperator theOperator) => new BinaryOperator(theOperator.LeftOperand.Accept(this), theOperator.RightOperand.Accept(this), theOperator.OperatorType);
        protected virtual CriteriaOperator Visit(GroupOperator theOperator) => new GroupOperator(theOperator.OperatorType, theOperator.Operands.Select(o => o.Accept(this)));
        protected virtual CriteriaOperator Visit(UnaryOperator theOperator) => new UnaryOperator(theOperator.OperatorType, theOperator.Operand.Accept(this));
        protected virtual CriteriaOperator Visit(FunctionOperator theOperator) => new FunctionOperator(theOperator.OperatorType, theOperator.Operands.Select(o => o.Accept(this)));
        internal CriteriaOperator VisitInternal(OperandProperty o) => Visit(o);
        internal CriteriaOperator VisitInternal(OperandValue o) => Visit(o);
        internal CriteriaOperator VisitInternal(BinaryOperator o) => Visit(o);
        internal CriteriaOperator VisitInternal(GroupOperator o) => Visit(o);
        internal CriteriaOperator VisitInternal(UnaryOperator o) => Visit(o);
        internal CriteriaOperator VisitInternal(FunctionOperator o) => Visit(o);
    }
}
