// Stand-in for SAP HANA's SQL dialect as the ERP code sends it: rewrites each HANA statement for PostgreSQL before it is handed on.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Sap.Data.Hana
{
    /// <summary>
    /// Turns HANA SQL into PostgreSQL SQL: unquoted names fold to upper case as on HANA (and are quoted), TOP n becomes
    /// LIMIT n, HANA types, DDL forms and sequence references get their PostgreSQL spelling, "?" and ":name" markers
    /// become named parameters. HANA's catalog views and functions live in the database (schema "SYS").
    /// </summary>
    internal static partial class HanaSql
    {
        /// <summary>
        /// A word in this set that does not follow a dot is passed on as written, so PostgreSQL
        /// folds it to lower case. HANA folds every unquoted name to upper case, so a name spelled
        /// like one of these words and written without quotes differs in case between the two.
        /// </summary>
        private static readonly HashSet<string> Keywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "ADD", "ALL", "ALTER", "ALWAYS", "CALL", "AND", "ANY", "AS", "ASC", "BEGIN", "BETWEEN", "BOTH", "BY", "CACHE", "CASCADE", "CASE",
            "CHECK", "COLLATE", "COLUMN", "COMMENT", "COMMIT", "CONSTRAINT", "CREATE", "CROSS", "CURRENT", "CURRENT_DATE",
            "CURRENT_SCHEMA", "CURRENT_TIME", "CURRENT_TIMESTAMP", "CURRENT_USER", "CYCLE", "DEFAULT", "DELETE", "DESC", "DISTINCT",
            "DO", "DROP", "ELSE", "END", "ESCAPE", "EXCEPT", "EXISTS", "FALSE", "FETCH", "FIRST", "FOLLOWING", "FOR", "FOREIGN", "FROM",
            "FULL", "GENERATED", "GLOBAL", "GRANT", "GROUP", "HAVING", "IDENTITY", "IF", "ILIKE", "IN", "INCREMENT", "INDEX", "INNER",
            "INSERT", "INTERSECT", "INTERVAL", "INTO", "IS", "JOIN", "KEY", "LAST", "LATERAL", "LEADING", "LEFT", "LIKE", "LIMIT", "LOCAL",
            "MAXVALUE", "MINVALUE", "NATURAL", "NEXT", "NO", "NOT", "NOWAIT", "NULL", "NULLS", "OF", "OFFSET", "ON", "ONLY", "OR",
            "ORDER", "OUTER", "OVER", "PARTITION", "PRECEDING", "PRECISION", "PRIMARY", "PROCEDURE", "RANGE", "RECURSIVE", "REFERENCES",
            "RELEASE", "RENAME", "REPLACE", "RESTRICT", "REVOKE", "RIGHT", "ROLLBACK", "ROW", "ROWS", "SAVEPOINT", "SCHEMA", "SELECT",
            "SEQUENCE", "SESSION_USER", "SET", "SOME", "START", "TABLE", "TEMPORARY", "THEN", "TIES", "TO", "TRAILING", "TRANSACTION",
            "TRUE", "TRUNCATE", "UNBOUNDED", "UNION", "UNIQUE", "UNKNOWN", "UPDATE", "USING", "VALUES", "VARYING", "VIEW", "WHEN",
            "WHERE", "WITH", "WITHIN", "WORK", "ZONE", "TIME", "TIMESTAMP", "DATE", "YEAR", "MONTH", "DAY", "HOUR", "MINUTE", "SECOND",
            "INT", "INTEGER", "SMALLINT", "BIGINT", "DECIMAL", "NUMERIC", "REAL", "FLOAT", "BOOLEAN", "VARCHAR", "CHAR", "CHARACTER",
            "TEXT", "CAST", "MONEY", "UUID", "BYTEA", "EXTRACT", "FUNCTION", "RETURNS", "LANGUAGE", "TRIGGER", "MATCHED", "MERGE",
            "ELSIF", "LOOP", "WHILE", "EXIT", "CONTINUE", "RETURN"
        };

        /// <summary>HANA type names and what PostgreSQL calls them.</summary>
        private static readonly Dictionary<string, string> Types = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "NVARCHAR", "VARCHAR" }, { "NCHAR", "CHAR" }, { "ALPHANUM", "VARCHAR" }, { "SHORTTEXT", "VARCHAR" },
            { "NCLOB", "TEXT" }, { "CLOB", "TEXT" }, { "NTEXT", "TEXT" }, { "BLOB", "BYTEA" }, { "TINYINT", "SMALLINT" },
            { "SECONDDATE", "TIMESTAMP" }, { "DATETIME", "TIMESTAMP" }, { "SMALLDECIMAL", "DECIMAL" }, { "BIT", "BOOLEAN" },
            { "UNIQUEIDENTIFIER", "UUID" }
        };

        private enum Kind { Space, Word, Quoted, String, Number, Param, Symbol }

        private sealed class Token
        {
            public Kind Kind;
            public string Text;
            public Token(Kind kind, string text) { Kind = kind; Text = text; }
            public bool Is(string word) => Kind == Kind.Word && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
            public override string ToString() => Text;
        }

        /// <summary>
        /// Rewrites <paramref name="sql"/>; <paramref name="positional"/> receives the parameter markers' names in order of
        /// first appearance ("?" markers get p1, p2, ...), <paramref name="schema"/> the schema a SET SCHEMA statement selects (else null).
        /// </summary>
        public static string Translate(string sql, List<string> positional, out string schema)
        {
            schema = null;
            var tokens = SetOperationNumbers(UpdateFrom(Tokenize(sql)));
            if (IsCreateProcedure(tokens)) return Procedure(tokens, sql);
            // An anonymous block (DO BEGIN ... END) that declares nothing runs its statements as they stand; one with
            // DECLAREs is an unnamed procedure: created in pg_temp, called (its result set's rows read) and dropped.
            var first = NextSignificant(tokens, -1);
            var begin = first < 0 ? -1 : NextSignificant(tokens, first);
            var end = tokens.FindLastIndex(t => t.Is("END"));
            if (begin > 0 && tokens[first].Is("DO") && tokens[begin].Is("BEGIN") && end > begin && !tokens.Exists(t => t.Is("DECLARE")))
                return Translate(Join(tokens.GetRange(begin + 1, end - begin - 1), 0), positional, out schema);
            if (begin > 0 && tokens[first].Is("DO") && tokens[begin].Is("BEGIN") && end > begin)
            {
                var routine = Procedure(Tokenize("CREATE OR REPLACE PROCEDURE \"pg_temp\".\"hana_do\" AS " + Join(tokens.GetRange(begin, end - begin + 1), 0)), "");
                return routine + (routine.Contains("CREATE PROCEDURE") ? "\nCALL pg_temp.hana_do();" : "\nSELECT * FROM pg_temp.hana_do();") + "\nDROP ROUTINE pg_temp.hana_do;";
            }
            var output = new List<Token>();
            var pendingLimit = new Dictionary<int, string>();
            var depth = 0;

            for (var i = 0; i < tokens.Count; i++)
            {
                var t = tokens[i];
                var next = NextSignificant(tokens, i);
                switch (t.Kind)
                {
                    case Kind.Param:
                        if (t.Text[0] == '$')
                            output.Add(t);
                        else if (t.Text == "?")
                        {
                            var name = "p" + (positional.Count + 1).ToString(CultureInfo.InvariantCulture);
                            positional.Add(name);
                            output.Add(new Token(Kind.Param, "@" + name));
                        }
                        else
                        {
                            var name = t.Text.Substring(1);
                            if (!positional.Contains(name)) positional.Add(name);
                            output.Add(new Token(Kind.Param, "@" + name));
                        }
                        continue;
                    case Kind.Symbol:
                        if (t.Text == "(") depth++;
                        if (t.Text == ")" || t.Text == ";")
                        {
                            if (pendingLimit.TryGetValue(depth, out var limit))
                            {
                                output.Add(new Token(Kind.Word, " LIMIT " + limit + " "));
                                pendingLimit.Remove(depth);
                            }
                            if (t.Text == ")") depth--;
                        }
                        output.Add(t);
                        continue;
                    case Kind.Word:
                        break;
                    default:
                        output.Add(t);
                        continue;
                }

                var word = t.Text;
                var upper = word.ToUpperInvariant();
                var previous = LastSignificant(output);

                // x::type (PostgreSQL's cast, as an ODBC driver types its markers) keeps the type's name.
                if (previous != null && previous.Text == "::") { output.Add(t); continue; }

                // SELECT [DISTINCT] TOP n  ->  SELECT [DISTINCT] ... LIMIT n at the end of that query level.
                if (upper == "TOP" && previous != null && (previous.Is("SELECT") || previous.Is("DISTINCT")) && next >= 0)
                {
                    var count = tokens[next].Kind == Kind.Number || tokens[next].Kind == Kind.Param ? next
                        : tokens[next].Text == "(" ? NextSignificant(tokens, next) : -1;
                    if (count >= 0)
                    {
                        pendingLimit[depth] = Translate(tokens[count].Text, positional, out _);
                        i = tokens[next].Text == "(" ? Matching(tokens, next) : count;
                        continue;
                    }
                }

                // schema.sequence.CURRVAL / NEXTVAL  ->  currval('schema.sequence')
                if ((upper == "CURRVAL" || upper == "NEXTVAL") && previous != null && previous.Text == ".")
                {
                    var start = output.LastIndexOf(previous);
                    while (start > 0 && (output[start - 1].Kind == Kind.Quoted || output[start - 1].Kind == Kind.Word || output[start - 1].Text == "."))
                        start--;
                    var name = new StringBuilder();
                    for (var k = start; k < output.LastIndexOf(previous); k++) name.Append(output[k].Text);
                    output.RemoveRange(start, output.Count - start);
                    output.Add(new Token(Kind.Word, upper.ToLowerInvariant() + "('" + name.ToString().Replace("'", "''") + "')"));
                    continue;
                }

                // SET SCHEMA x  ->  SET search_path
                if (upper == "SCHEMA" && previous != null && previous.Is("SET") && next >= 0)
                {
                    var target = tokens[next];
                    schema = target.Kind == Kind.Quoted ? Unquote(target.Text) : target.Text.ToUpperInvariant();
                    output.Add(new Token(Kind.Word, "search_path TO " + Quote(schema) + ", \"SYS\", public"));
                    i = next;
                    continue;
                }

                // CREATE COLUMN TABLE / CREATE ROW TABLE  ->  CREATE TABLE
                if ((upper == "COLUMN" || upper == "ROW") && previous != null && previous.Is("CREATE") && next >= 0 && tokens[next].Is("TABLE"))
                    continue;

                // RENAME COLUMN s.t.c TO n  ->  ALTER TABLE s.t RENAME COLUMN c TO n;  RENAME TABLE a TO b  ->  ALTER TABLE a RENAME TO b
                if (upper == "RENAME" && previous == null && next >= 0 && (tokens[next].Is("COLUMN") || tokens[next].Is("TABLE")))
                {
                    var names = new List<string>();
                    var k = NextSignificant(tokens, next);
                    while (k >= 0 && !tokens[k].Is("TO"))
                    {
                        if (tokens[k].Text != ".") names.Add(Name(tokens[k]));
                        k = NextSignificant(tokens, k);
                    }
                    if (k < 0) { output.Add(t); continue; }
                    var isColumn = tokens[next].Is("COLUMN");
                    var table = string.Join(".", names.GetRange(0, isColumn ? names.Count - 1 : names.Count));
                    output.Add(new Token(Kind.Word, "ALTER TABLE " + table + (isColumn ? " RENAME COLUMN " + names[names.Count - 1] : " RENAME")));
                    i = k - 1;
                    continue;
                }

                // ALTER TABLE t ADD (c type, ...) / ALTER (c type) / DROP (c, ...)
                if ((upper == "ADD" || upper == "ALTER" || upper == "DROP") && next >= 0 && tokens[next].Text == "(" && IsAlterTable(output))
                {
                    var close = Matching(tokens, next);
                    var inner = tokens.GetRange(next + 1, close - next - 1);
                    var parts = SplitTopLevel(inner);
                    var sb = new StringBuilder();
                    foreach (var part in parts)
                    {
                        if (sb.Length > 0) sb.Append(", ");
                        var colName = Name(part[0]);
                        var rest = Translate(Join(part, 1), positional, out _);
                        if (upper == "ADD") sb.Append("ADD COLUMN ").Append(colName).Append(' ').Append(rest);
                        else if (upper == "DROP") sb.Append("DROP COLUMN ").Append(colName);
                        else sb.Append(AlterColumn(colName, rest));
                    }
                    output.Add(new Token(Kind.Word, sb.ToString()));
                    i = close;
                    continue;
                }

                // HANA types. VARBINARY(n) -> BYTEA; NVARCHAR(n) -> VARCHAR(n); DOUBLE -> DOUBLE PRECISION
                if (upper == "VARBINARY")
                {
                    // The length is dropped. BYTEA has no length limit, while HANA's VARBINARY(n)
                    // holds at most n bytes.
                    output.Add(new Token(Kind.Word, "BYTEA"));
                    if (next >= 0 && tokens[next].Text == "(") i = Matching(tokens, next);
                    continue;
                }
                // TINYINT becomes SMALLINT, which also takes the negative values and values above
                // 255 that HANA's unsigned TINYINT refuses. SECONDDATE becomes TIMESTAMP, which
                // keeps fractions of a second where HANA's SECONDDATE stores whole seconds.
                if (Types.TryGetValue(upper, out var pgType) && !IsQualified(previous))
                {
                    output.Add(new Token(Kind.Word, pgType));
                    continue;
                }
                if (upper == "DOUBLE" && !IsQualified(previous))
                {
                    output.Add(new Token(Kind.Word, next >= 0 && tokens[next].Is("PRECISION") ? "DOUBLE" : "DOUBLE PRECISION"));
                    continue;
                }
                if (upper == "MINUS" && !IsQualified(previous)) { output.Add(new Token(Kind.Word, "EXCEPT")); continue; }
                // HANA's CURRENT_TIMESTAMP and NOW() are timestamps without a time zone.
                if (upper == "CURRENT_TIMESTAMP" && !IsQualified(previous)) { output.Add(new Token(Kind.Word, "LOCALTIMESTAMP")); continue; }
                if (upper == "NOW" && next >= 0 && tokens[next].Text == "(" && !IsQualified(previous))
                {
                    output.Add(new Token(Kind.Word, "LOCALTIMESTAMP"));
                    i = Matching(tokens, next);
                    continue;
                }
                if (upper == "CURRENT_UTCTIMESTAMP") { output.Add(new Token(Kind.Word, "(now() AT TIME ZONE 'UTC')")); continue; }
                if (upper == "CURRENT_UTCDATE") { output.Add(new Token(Kind.Word, "(now() AT TIME ZONE 'UTC')::date")); continue; }

                // JSON_TABLE(json, '$..[*]' COLUMNS (c type PATH '$..', ...))  ->  a subquery over jsonb_array_elements
                if (upper == "JSON_TABLE" && next >= 0 && tokens[next].Text == "(" && !IsQualified(previous))
                {
                    var close = Matching(tokens, next);
                    var table = JsonTable(tokens.GetRange(next + 1, close - next - 1), positional);
                    if (table != null)
                    {
                        output.Add(new Token(Kind.Word, table));
                        i = close;
                        continue;
                    }
                }

                // Function calls keep their name (HANA's functions are in the database); IFNULL is COALESCE.
                // A procedure after CALL, or after SELECT * FROM (an ODBC driver's form of a call), is a name (folded as HANA folds it).
                var namesTable = previous != null && (previous.Is("INTO") || previous.Is("TABLE") || previous.Is("REFERENCES") || previous.Is("VIEW")
                                                      || previous.Is("CALL")
                                                      || previous.Is("FROM") && LastSignificant(output.GetRange(0, output.LastIndexOf(previous)))?.Text == "*");
                if (next >= 0 && tokens[next].Text == "(" && !IsQualified(previous) && !namesTable)
                {
                    output.Add(new Token(Kind.Word, upper == "IFNULL" || upper == "ISNULL" ? "COALESCE" : word));
                    continue;
                }

                // DROP PROCEDURE x  ->  DROP ROUTINE x (the stand-in makes a procedure a PostgreSQL procedure or function)
                if (upper == "PROCEDURE" && previous != null && previous.Is("DROP"))
                {
                    output.Add(new Token(Kind.Word, "ROUTINE"));
                    continue;
                }

                if (Keywords.Contains(upper) && !IsQualified(previous))
                {
                    output.Add(t);
                    continue;
                }

                // Any other unquoted name is folded to upper case, as HANA does, and quoted.
                output.Add(new Token(Kind.Quoted, Quote(upper)));
            }

            if (pendingLimit.TryGetValue(0, out var last))
                output.Add(new Token(Kind.Word, " LIMIT " + last));

            return Join(output, 0);
        }

        /// <summary>
        /// HANA matches the columns of a set operation (UNION, INTERSECT, EXCEPT, MINUS) by converting them: a string column
        /// against a bare number in another branch (.. UNION ALL SELECT 0 AS x ..) becomes a number. PostgreSQL refuses such a
        /// pair, so the other branches' expressions at that place are wrapped in hana_set_number (the database's function,
        /// stubs/db/11_hana_catalog.sql: a string to a number, any other type as it is); a bare column without an alias keeps
        /// its name (HANA names the result's column after it).
        /// </summary>
        private static List<Token> SetOperationNumbers(List<Token> tokens)
        {
            bool IsSetOperator(Token t) => t.Is("UNION") || t.Is("INTERSECT") || t.Is("EXCEPT") || t.Is("MINUS");
            bool IsName(Token t) => t.Kind == Kind.Quoted || t.Kind == Kind.Word && !Keywords.Contains(t.Text);
            var wraps = new SortedSet<(int start, int end, string name)>();
            for (var i = 0; i < tokens.Count; i++)
            {
                if (!IsSetOperator(tokens[i])) continue;
                // The chain: from the bracket that holds the operator (or the start) to the one that closes it (or the end).
                int from = i, to = i, level = 0;
                while (from > 0 && !(tokens[from - 1].Text == "(" && level == 0))
                    level += tokens[--from].Text == ")" ? 1 : tokens[from].Text == "(" ? -1 : 0;
                level = 0;
                while (to < tokens.Count - 1 && !(tokens[to + 1].Text == ")" && level == 0) && tokens[to + 1].Text != ";")
                    level += tokens[++to].Text == "(" ? 1 : tokens[to].Text == ")" ? -1 : 0;
                // Each branch's select list, cut into its columns: (first token, last token of the expression, a bare number?, a literal?,
                // the name of a bare column without an alias).
                var branches = new List<List<(int start, int end, bool number, bool literal, string name)>>();
                List<(int, int, bool, bool, string)> columns = null;
                int itemStart = -1, asAt = -1;
                void Close(int end)
                {
                    var last = asAt >= 0 ? asAt - 1 : end;
                    var significant = new List<Token>();
                    for (var k = itemStart; k <= last; k++) if (tokens[k].Kind != Kind.Space) significant.Add(tokens[k]);
                    // An alias without AS (x "alias") stays outside the expression.
                    var n = significant.Count;
                    var name = asAt < 0 && n % 2 == 1 && significant.Select((t, k) => k % 2 == 0 ? IsName(t) : t.Text == ".").All(b => b) ? Name(significant[n - 1]) : null;
                    if (asAt < 0 && n >= 2 && IsName(significant[n - 1]) && (IsName(significant[n - 2]) || significant[n - 2].Text == ")" || significant[n - 2].Is("END")
                                                                             || significant[n - 2].Kind == Kind.Number || significant[n - 2].Kind == Kind.String))
                    {
                        last = tokens.LastIndexOf(significant[n - 1], last) - 1;
                        significant.RemoveAt(n - 1);
                    }
                    var number = significant.Count > 0 && significant[significant.Count - 1].Kind == Kind.Number
                                 && (significant.Count == 1 || significant.Count == 2 && significant[0].Text == "-");
                    // Other literals and markers (NULL, '..', ?) are left for PostgreSQL to type, as it does; so is a star.
                    var literal = number || significant.Count == 1 && (significant[0].Kind == Kind.String || significant[0].Kind == Kind.Param || significant[0].Is("NULL"))
                                  || significant.Count > 0 && significant[significant.Count - 1].Text == "*";
                    if (significant.Count > 0) columns.Add((itemStart, last, number, literal, name));
                    itemStart = -1; asAt = -1;
                }
                level = 0;
                for (var k = from; k <= to; k++)
                {
                    var t = tokens[k];
                    if (t.Text == "(") level++;
                    if (t.Text == ")") level--;
                    if (level != 0 || t.Text == "(" || t.Text == ")")
                    {
                        if (columns != null && itemStart < 0 && t.Kind != Kind.Space) itemStart = k;
                        continue;
                    }
                    if (t.Is("SELECT") && columns == null) { columns = new List<(int, int, bool, bool, string)>(); branches.Add(columns); continue; }
                    if (columns == null || t.Kind == Kind.Space) continue;
                    if (t.Is("FROM") || IsSetOperator(t))
                    {
                        if (itemStart >= 0) Close(k - 1);
                        columns = null;
                        continue;
                    }
                    if (itemStart < 0 && (t.Is("DISTINCT") || t.Is("ALL")) && columns.Count == 0) continue;
                    if (t.Text == ",") { if (itemStart >= 0) Close(k - 1); continue; }
                    if (t.Is("AS")) { asAt = k; continue; }
                    if (itemStart < 0) itemStart = k;
                }
                if (columns != null && itemStart >= 0) Close(to);
                if (branches.Count < 2) continue;
                var count = branches.Min(b => b.Count);
                for (var c = 0; c < count; c++)
                    if (branches.Any(b => b[c].number))
                        foreach (var b in branches.Where(b => !b[c].literal)) wraps.Add((b[c].start, b[c].end, b[c].name));
            }
            if (wraps.Count == 0) return tokens;
            var result = new List<Token>(tokens);
            foreach (var (position, open, name) in wraps.SelectMany(w => new[] { (w.end + 1, false, w.name), (w.start, true, w.name) }).OrderByDescending(p => p.Item1))
                result.InsertRange(position, Tokenize(open ? "hana_set_number(" : name == null ? ")" : ") AS " + name));
            return result;
        }

        /// <summary>
        /// UPDATE a SET a.c = .. FROM t a [INNER JOIN u b ON ..] [WHERE ..], where the target is an alias the FROM clause
        /// declares, becomes UPDATE t a SET c = .. [FROM u b] WHERE (on-conditions) AND (..). Without FROM, UPDATE t SET t.c = ..
        /// becomes UPDATE t SET c = .. (HANA takes a qualified column in SET, PostgreSQL does not). Other forms stay as they are.
        /// </summary>
        private static List<Token> UpdateFrom(List<Token> tokens)
        {
            var sig = new List<int>();
            for (var k = 0; k < tokens.Count; k++) if (tokens[k].Kind != Kind.Space) sig.Add(k);
            if (sig.Count < 6 || !tokens[sig[0]].Is("UPDATE")) return tokens;
            var setAt = sig.FindIndex(k => tokens[k].Is("SET"));
            if (setAt < 2) return tokens;
            var target = Name(tokens[sig[setAt - 1]]);
            int from = -1, where = -1, depth = 0;
            foreach (var k in sig)
            {
                if (tokens[k].Text == "(") depth++;
                else if (tokens[k].Text == ")") depth--;
                else if (depth == 0 && from < 0 && where < 0 && tokens[k].Is("FROM")) from = k;
                else if (depth == 0 && where < 0 && tokens[k].Is("WHERE")) where = k;
            }
            if (from < 0)
            {
                var unqualified = tokens.GetRange(0, sig[setAt] + 1);
                unqualified.AddRange(Tokenize(Unqualified(tokens, target, sig[setAt] + 1, where < 0 ? tokens.Count : where)));
                if (where >= 0) unqualified.AddRange(tokens.GetRange(where, tokens.Count - where));
                return unqualified;
            }
            if (setAt != 2) return tokens;
            var end = where < 0 ? tokens.Count : where;

            // The FROM clause's items: table, alias and the ON condition of an inner join.
            var items = new List<(string Table, string Alias, string On)>();
            var conditions = new List<string>();
            var k2 = from + 1;
            while (k2 < end)
            {
                var words = new List<Token>();
                while (k2 < end && tokens[k2].Kind == Kind.Space) k2++;
                if (k2 >= end) break;
                if (tokens[k2].Text == ",") { k2++; continue; }
                if (tokens[k2].Is("INNER")) { k2++; continue; }
                if (tokens[k2].Is("LEFT") || tokens[k2].Is("RIGHT") || tokens[k2].Is("FULL") || tokens[k2].Is("CROSS")) return tokens;
                if (tokens[k2].Is("JOIN")) { k2++; continue; }
                // table [AS] alias
                var table = new StringBuilder();
                while (k2 < end && (tokens[k2].Kind == Kind.Word || tokens[k2].Kind == Kind.Quoted || tokens[k2].Text == ".")
                       && !(tokens[k2].Kind == Kind.Word && Keywords.Contains(tokens[k2].Text)))
                {
                    table.Append(tokens[k2].Text);
                    k2++;
                    if (k2 < end && tokens[k2].Kind == Kind.Space && !(k2 + 1 < end && tokens[k2 + 1].Text == ".")) break;
                }
                while (k2 < end && tokens[k2].Kind == Kind.Space) k2++;
                if (k2 < end && tokens[k2].Is("AS")) k2++;
                while (k2 < end && tokens[k2].Kind == Kind.Space) k2++;
                string alias = null;
                if (k2 < end && (tokens[k2].Kind == Kind.Quoted || tokens[k2].Kind == Kind.Word && !Keywords.Contains(tokens[k2].Text)))
                    alias = tokens[k2++].Text;
                if (table.Length == 0 || alias == null) return tokens;
                while (k2 < end && tokens[k2].Kind == Kind.Space) k2++;
                string on = null;
                if (k2 < end && tokens[k2].Is("ON"))
                {
                    var start = ++k2;
                    var d = 0;
                    while (k2 < end && !(d == 0 && (tokens[k2].Text == "," || tokens[k2].Is("INNER") || tokens[k2].Is("JOIN")
                                                    || tokens[k2].Is("LEFT") || tokens[k2].Is("RIGHT") || tokens[k2].Is("FULL") || tokens[k2].Is("CROSS"))))
                    {
                        if (tokens[k2].Text == "(") d++;
                        if (tokens[k2].Text == ")") d--;
                        k2++;
                    }
                    on = Join(tokens.GetRange(start, k2 - start), 0).Trim();
                    conditions.Add("(" + on + ")");
                }
                items.Add((table.ToString(), alias, on));
            }
            var own = items.FindIndex(x => Name(Tokenize(x.Alias)[0]) == target);
            if (own < 0) return tokens;

            var set = Unqualified(tokens, target, sig[2] + 1, from);
            var sb = new StringBuilder("UPDATE " + items[own].Table + " " + items[own].Alias + " SET " + set.Trim());
            var others = items.FindAll(x => x.Alias != items[own].Alias);
            if (others.Count > 0) sb.Append(" FROM " + string.Join(", ", others.ConvertAll(x => x.Table + " " + x.Alias)));
            var rest = where < 0 ? null : Join(tokens.GetRange(where + 1, tokens.Count - where - 1), 0).Trim();
            if (rest != null && rest.EndsWith(";")) rest = rest.Substring(0, rest.Length - 1);
            if (rest != null) conditions.Add("(" + rest + ")");
            if (conditions.Count > 0) sb.Append(" WHERE " + string.Join(" AND ", conditions));
            return Tokenize(sb.ToString());
        }

        /// <summary>The SET list tokens[start..end) with the target's qualifier taken off each column set: a.c = ..  ->  c = ..</summary>
        private static string Unqualified(List<Token> tokens, string target, int start, int end)
        {
            var set = new StringBuilder();
            var depth = 0;
            for (var k = start; k < end; k++)
            {
                var t = tokens[k];
                if (t.Text == "(") depth++;
                if (t.Text == ")") depth--;
                var n1 = NextSignificant(tokens, k);
                if (depth == 0 && (t.Kind == Kind.Word || t.Kind == Kind.Quoted) && Name(t) == target && n1 >= 0 && tokens[n1].Text == "."
                    && (LastSignificant(tokens.GetRange(0, k)) is Token before) && (before.Is("SET") || before.Text == ","))
                {
                    k = n1;
                    continue;
                }
                set.Append(t.Text);
            }
            return set.ToString();
        }

        /// <summary>
        /// The inside of JSON_TABLE(...) as a PostgreSQL subquery: one row per element of the array the row path names,
        /// one column per COLUMNS entry, read from the element by its PATH. Null when the form is not one it knows.
        /// </summary>
        private static string JsonTable(List<Token> inner, List<string> positional)
        {
            var parts = SplitTopLevel(inner);
            if (parts.Count != 2) return null;
            var rest = parts[1].FindAll(t => t.Kind != Kind.Space);
            if (rest.Count < 3 || rest[0].Kind != Kind.String || !rest[1].Is("COLUMNS") || rest[2].Text != "(") return null;
            var rowPath = Unquote(rest[0].Text);
            if (!rowPath.EndsWith("[*]", StringComparison.Ordinal)) return null;
            var start = parts[1].IndexOf(rest[2]);
            var columns = SplitTopLevel(parts[1].GetRange(start + 1, Matching(parts[1], start) - start - 1));
            var select = new StringBuilder();
            foreach (var column in columns)
            {
                var words = column.FindAll(t => t.Kind != Kind.Space);
                var path = words.FindIndex(t => t.Is("PATH"));
                if (path < 2 || path + 1 >= words.Count || words[path + 1].Kind != Kind.String) return null;
                var type = Translate(Join(column.GetRange(column.IndexOf(words[1]), column.IndexOf(words[path]) - column.IndexOf(words[1])), 0), positional, out _);
                if (select.Length > 0) select.Append(", ");
                select.Append("CAST(jt.value #>> '").Append(JsonPath(Unquote(words[path + 1].Text))).Append("' AS ").Append(type.Trim())
                      .Append(") AS ").Append(Name(words[0]));
            }
            var json = Translate(Join(parts[0], 0), positional, out _);
            return "(SELECT " + select + " FROM jsonb_array_elements(CAST(" + json + " AS jsonb) #> '"
                   + JsonPath(rowPath.Substring(0, rowPath.Length - 3)) + "') AS jt)";
        }

        /// <summary>A JSON path of members ($.a.b) as a PostgreSQL path array ({a,b}).</summary>
        private static string JsonPath(string path)
        {
            var members = path.TrimStart('$').Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            return "{" + string.Join(",", members).Replace("'", "''") + "}";
        }

        private static string AlterColumn(string column, string definition)
        {
            var upper = definition.ToUpperInvariant();
            var type = definition;
            var notNull = upper.IndexOf(" NOT NULL", StringComparison.Ordinal);
            var nullIdx = upper.IndexOf(" NULL", StringComparison.Ordinal);
            var defaultIdx = upper.IndexOf(" DEFAULT ", StringComparison.Ordinal);
            var cut = new[] { notNull, nullIdx, defaultIdx };
            var end = type.Length;
            foreach (var c in cut) if (c >= 0 && c < end) end = c;
            type = type.Substring(0, end).Trim();
            var sb = new StringBuilder("ALTER COLUMN " + column + " TYPE " + type + " USING " + column + "::" + type);
            if (notNull >= 0) sb.Append(", ALTER COLUMN " + column + " SET NOT NULL");
            else if (nullIdx >= 0) sb.Append(", ALTER COLUMN " + column + " DROP NOT NULL");
            if (defaultIdx >= 0)
            {
                var dflt = definition.Substring(defaultIdx + 9).Trim();
                var stop = dflt.ToUpperInvariant().IndexOf(" NOT NULL", StringComparison.Ordinal);
                if (stop < 0) stop = dflt.ToUpperInvariant().IndexOf(" NULL", StringComparison.Ordinal);
                if (stop >= 0) dflt = dflt.Substring(0, stop);
                sb.Append(", ALTER COLUMN " + column + " SET DEFAULT " + dflt);
            }
            return sb.ToString();
        }

        private static bool IsAlterTable(List<Token> output)
        {
            var text = Join(output, 0).TrimStart();
            return text.StartsWith("ALTER TABLE", StringComparison.OrdinalIgnoreCase);
        }

        private static bool IsQualified(Token previous) => previous != null && previous.Text == ".";

        private static string Name(Token t) => t.Kind == Kind.Quoted ? t.Text : Quote(t.Text.ToUpperInvariant());

        private static string Quote(string name) => "\"" + name.Replace("\"", "\"\"") + "\"";

        private static string Unquote(string quoted) => quoted.Substring(1, quoted.Length - 2).Replace("\"\"", "\"");

        private static string Join(List<Token> tokens, int from)
        {
            var sb = new StringBuilder();
            for (var i = from; i < tokens.Count; i++) sb.Append(tokens[i].Text);
            return sb.ToString();
        }

        private static List<List<Token>> SplitTopLevel(List<Token> tokens)
        {
            var parts = new List<List<Token>>();
            var current = new List<Token>();
            var depth = 0;
            foreach (var t in tokens)
            {
                if (t.Text == "(") depth++;
                if (t.Text == ")") depth--;
                if (t.Text == "," && depth == 0) { parts.Add(current); current = new List<Token>(); continue; }
                if (current.Count == 0 && t.Kind == Kind.Space) continue;
                current.Add(t);
            }
            if (current.Count > 0) parts.Add(current);
            return parts;
        }

        private static int Matching(List<Token> tokens, int open)
        {
            var depth = 0;
            for (var i = open; i < tokens.Count; i++)
            {
                if (tokens[i].Text == "(") depth++;
                if (tokens[i].Text == ")" && --depth == 0) return i;
            }
            return tokens.Count - 1;
        }

        private static int NextSignificant(List<Token> tokens, int i)
        {
            for (var k = i + 1; k < tokens.Count; k++)
                if (tokens[k].Kind != Kind.Space) return k;
            return -1;
        }

        private static Token LastSignificant(List<Token> output)
        {
            for (var k = output.Count - 1; k >= 0; k--)
                if (output[k].Kind != Kind.Space) return output[k];
            return null;
        }

        private static List<Token> Tokenize(string sql)
        {
            var tokens = new List<Token>();
            var i = 0;
            while (i < sql.Length)
            {
                var c = sql[i];
                var start = i;
                if (char.IsWhiteSpace(c))
                {
                    while (i < sql.Length && char.IsWhiteSpace(sql[i])) i++;
                    tokens.Add(new Token(Kind.Space, sql.Substring(start, i - start)));
                }
                else if (c == '-' && i + 1 < sql.Length && sql[i + 1] == '-')
                {
                    while (i < sql.Length && sql[i] != '\n') i++;
                    tokens.Add(new Token(Kind.Space, sql.Substring(start, i - start)));
                }
                else if (c == '/' && i + 1 < sql.Length && sql[i + 1] == '*')
                {
                    var end = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = end < 0 ? sql.Length : end + 2;
                    tokens.Add(new Token(Kind.Space, sql.Substring(start, i - start)));
                }
                else if (c == '\'' || c == '"')
                {
                    i++;
                    while (i < sql.Length)
                    {
                        if (sql[i] == c)
                        {
                            if (i + 1 < sql.Length && sql[i + 1] == c) { i += 2; continue; }
                            i++;
                            break;
                        }
                        i++;
                    }
                    tokens.Add(new Token(c == '\'' ? Kind.String : Kind.Quoted, sql.Substring(start, i - start)));
                }
                else if (char.IsDigit(c))
                {
                    while (i < sql.Length && (char.IsDigit(sql[i]) || sql[i] == '.')) i++;
                    // Only digits and dots make up a number. With an exponent, as in 1.5E3, which
                    // HANA reads as one floating-point literal, the number ends before the E, and
                    // the word E3 that follows is then quoted by Translate as the name "E3".
                    tokens.Add(new Token(Kind.Number, sql.Substring(start, i - start)));
                }
                else if (c == '$' && i + 1 < sql.Length && char.IsDigit(sql[i + 1]))
                {
                    // $1, $2 ...: PostgreSQL's own markers (as an ODBC driver sends them) stay as they are.
                    i++;
                    while (i < sql.Length && char.IsDigit(sql[i])) i++;
                    tokens.Add(new Token(Kind.Param, sql.Substring(start, i - start)));
                }
                else if (char.IsLetter(c) || c == '_' || c == '#' || c == '$')
                {
                    // N'...' is a string literal as it is.
                    if ((c == 'N' || c == 'n') && i + 1 < sql.Length && sql[i + 1] == '\'')
                    {
                        i++;
                        continue;
                    }
                    while (i < sql.Length && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '#' || sql[i] == '$')) i++;
                    tokens.Add(new Token(Kind.Word, sql.Substring(start, i - start)));
                }
                else if (c == '?')
                {
                    i++;
                    tokens.Add(new Token(Kind.Param, "?"));
                }
                else if (c == ':' && i + 1 < sql.Length && sql[i + 1] == '"' && !(i > 0 && sql[i - 1] == ':'))
                {
                    // :"name" is a named marker too
                    var end = sql.IndexOf('"', i + 2);
                    i = end < 0 ? sql.Length : end + 1;
                    tokens.Add(new Token(Kind.Param, ":" + sql.Substring(start + 2, Math.Max(0, i - start - 3))));
                }
                else if ((c == ':' || c == '@') && i + 1 < sql.Length && (char.IsLetter(sql[i + 1]) || sql[i + 1] == '_')
                         && !(i > 0 && sql[i - 1] == ':'))
                {
                    i++;
                    while (i < sql.Length && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_')) i++;
                    tokens.Add(new Token(Kind.Param, sql.Substring(start, i - start)));
                }
                else
                {
                    i++;
                    if ((c == '<' || c == '>' || c == '!' || c == '|' || c == ':') && i < sql.Length && (sql[i] == '=' || sql[i] == '>' || sql[i] == '|' || sql[i] == ':' && c == ':'))
                        i++;
                    tokens.Add(new Token(Kind.Symbol, sql.Substring(start, i - start)));
                }
            }
            return tokens;
        }
    }
}
