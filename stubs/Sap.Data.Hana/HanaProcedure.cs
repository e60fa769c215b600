// Stand-in for SAP HANA's SQLScript procedures as the ERP code creates them: CREATE PROCEDURE ... LANGUAGE SQLSCRIPT AS BEGIN ... END
// becomes a PL/pgSQL procedure, or a function returning rows when the body hands back a result set.
using System;
using System.Collections.Generic;
using System.Text;

namespace Sap.Data.Hana
{
    internal static partial class HanaSql
    {
        private sealed class Variable
        {
            public string Name;
            public string Type;
            public int Parameter = -1;
        }

        private static bool IsCreateProcedure(List<Token> tokens)
        {
            var words = new List<Token>();
            foreach (var t in tokens)
            {
                if (t.Kind == Kind.Space) continue;
                words.Add(t);
                if (words.Count == 4) break;
            }
            return words.Count >= 2 && words[0].Is("CREATE")
                   && (words[1].Is("PROCEDURE") || words.Count == 4 && words[1].Is("OR") && words[2].Is("REPLACE") && words[3].Is("PROCEDURE"));
        }

        /// <summary>
        /// CREATE [OR REPLACE] PROCEDURE name (IN|OUT|INOUT p type [DEFAULT x], ...) [LANGUAGE SQLSCRIPT] [READS SQL DATA ...]
        /// AS [declarations] BEGIN body END. Declarations (before BEGIN or DECLARE at the body's top) become the PL/pgSQL
        /// DECLARE section; :p names a parameter ($n) or a variable; ELSEIF is ELSIF; WHILE/FOR ... DO ... END WHILE/FOR
        /// loop with LOOP ... END LOOP. A SELECT without INTO hands back a result set: then the procedure is a function
        /// RETURNS TABLE whose columns the database works out from that SELECT (RETURN QUERY), else a procedure.
        /// The HANA text is kept as the routine's comment: the catalog view PROCEDURES shows it as DEFINITION.
        /// </summary>
        private static string Procedure(List<Token> tokens, string sql)
        {
            var i = NextSignificant(tokens, -1);
            var replace = false;
            i = NextSignificant(tokens, i);
            if (tokens[i].Is("OR"))
            {
                replace = true;
                i = NextSignificant(tokens, NextSignificant(tokens, i));
            }
            i = NextSignificant(tokens, i);

            // The name, folded as HANA folds it.
            var name = new StringBuilder();
            while (i < tokens.Count && (tokens[i].Kind == Kind.Word || tokens[i].Kind == Kind.Quoted || tokens[i].Text == ".")
                   && !tokens[i].Is("LANGUAGE") && !tokens[i].Is("AS"))
            {
                name.Append(tokens[i].Text == "." ? "." : Name(tokens[i]));
                i++;
            }

            var variables = new Dictionary<string, Variable>(StringComparer.OrdinalIgnoreCase);
            var parameters = new List<string>();
            i = NextSignificant(tokens, i - 1);
            if (i >= 0 && tokens[i].Text == "(")
            {
                var close = Matching(tokens, i);
                foreach (var part in SplitTopLevel(tokens.GetRange(i + 1, close - i - 1)))
                {
                    var words = part.FindAll(t => t.Kind != Kind.Space);
                    if (words.Count == 0) continue;
                    var mode = "IN";
                    var at = 0;
                    if (words[0].Is("IN") || words[0].Is("OUT") || words[0].Is("INOUT")) mode = words[at++].Text.ToUpperInvariant();
                    var pname = Name(words[at]);
                    var rest = part.GetRange(part.IndexOf(words[at]) + 1, part.Count - part.IndexOf(words[at]) - 1);
                    var dflt = rest.FindIndex(t => t.Is("DEFAULT"));
                    var type = Translate(Join(dflt < 0 ? rest : rest.GetRange(0, dflt), 0), new List<string>(), out _).Trim();
                    var text = mode + " " + pname + " " + type;
                    if (dflt >= 0) text += " DEFAULT " + Translate(Join(rest, dflt + 1), new List<string>(), out _).Trim();
                    parameters.Add(text);
                    variables[Unquote(pname)] = new Variable { Name = pname, Type = type, Parameter = parameters.Count };
                }
                i = close;
            }

            // AS [declarations] BEGIN ... END
            while (i >= 0 && !tokens[i].Is("AS")) i = NextSignificant(tokens, i);
            if (i < 0) throw new NotSupportedException("CREATE PROCEDURE without AS");
            var begin = NextSignificant(tokens, i);
            var declarations = new List<string>();
            while (begin >= 0 && !tokens[begin].Is("BEGIN"))
            {
                var end = StatementEnd(tokens, begin);
                Declare(tokens.GetRange(begin, end - begin), variables, declarations);
                begin = NextSignificant(tokens, end);
            }
            var last = tokens.Count - 1;
            while (last > begin && (tokens[last].Kind == Kind.Space || tokens[last].Text == ";")) last--;
            if (begin < 0 || !tokens[last].Is("END")) throw new NotSupportedException("CREATE PROCEDURE without BEGIN ... END");
            var body = tokens.GetRange(begin + 1, last - begin - 1);

            // The body: declarations out, result sets returned, HANA's loop and variable forms in PL/pgSQL's.
            var output = new StringBuilder();
            var raw = new List<Token>();
            var results = new List<string>();
            var start = true;
            var depth = 0;
            for (var k = 0; k < body.Count; k++)
            {
                var t = body[k];
                if (t.Kind == Kind.Space) { raw.Add(t); continue; }
                if (start && depth == 0 && t.Is("DECLARE"))
                {
                    var end = StatementEnd(body, k);
                    Declare(body.GetRange(k, end - k), variables, declarations);
                    k = end;
                    continue;
                }
                if (start && depth == 0 && t.Is("SELECT"))
                {
                    var end = StatementEnd(body, k);
                    var statement = body.GetRange(k, end - k);
                    if (!statement.Exists(x => x.Is("INTO")) || Depth(statement, statement.FindIndex(x => x.Is("INTO"))) > 0)
                    {
                        output.Append(Body(raw, variables, false)).Append("RETURN QUERY ").Append(Body(statement, variables, false));
                        results.Add(Body(statement, variables, true));
                        raw.Clear();
                        k = end - 1;
                        start = false;
                        continue;
                    }
                }
                if (t.Text == "(") depth++;
                if (t.Text == ")") depth--;
                start = depth == 0 && (t.Text == ";" || t.Is("THEN") || t.Is("ELSE") || t.Is("DO") || t.Is("BEGIN"));
                if (t.Is("ELSEIF")) t = new Token(Kind.Word, "ELSIF");
                else if (t.Is("DO") && depth == 0) t = new Token(Kind.Word, "LOOP");
                else if ((t.Is("WHILE") || t.Is("FOR")) && LastSignificant(raw) is Token previous && previous.Is("END")) t = new Token(Kind.Word, "LOOP");
                raw.Add(t);
            }
            output.Append(Body(raw, variables, false));

            var plpgsql = new StringBuilder("\n#variable_conflict use_column\n");
            if (declarations.Count > 0) plpgsql.Append("DECLARE\n").Append(string.Join("\n", declarations)).Append('\n');
            plpgsql.Append("BEGIN").Append(output.ToString().TrimEnd()).Append("\nEND\n");
            var routine = Dollar(plpgsql.ToString(), "hana_body");
            var signature = name + "(" + string.Join(", ", parameters) + ")";

            var sb = new StringBuilder();
            if (replace) sb.Append("DROP ROUTINE IF EXISTS ").Append(name).Append(";\n");
            if (results.Count == 0)
                sb.Append("CREATE PROCEDURE ").Append(signature).Append(" LANGUAGE plpgsql AS ").Append(routine).Append(";\n");
            else
            {
                const string columns = "HANA_RESULT_COLUMNS";
                var create = "CREATE FUNCTION " + signature + " RETURNS TABLE(" + columns + ") LANGUAGE plpgsql AS " + routine;
                sb.Append("DO $hana_do$\nDECLARE hana_columns text;\nBEGIN\n")
                  .Append("CREATE TEMP VIEW hana_procedure_result AS ").Append(results[0]).Append(";\n")
                  .Append("SELECT string_agg(format('%I %s', a.attname, format_type(a.atttypid, a.atttypmod)), ', ' ORDER BY a.attnum) INTO hana_columns\n")
                  .Append("FROM pg_attribute a WHERE a.attrelid = 'pg_temp.hana_procedure_result'::regclass AND a.attnum > 0;\n")
                  .Append("DROP VIEW pg_temp.hana_procedure_result;\n")
                  .Append("EXECUTE replace(").Append(Dollar(create, "hana_create")).Append(", '").Append(columns).Append("', hana_columns);\n")
                  .Append("END $hana_do$;\n");
            }
            sb.Append("COMMENT ON ROUTINE ").Append(name).Append(" IS ").Append(Dollar(sql.Substring(Join(tokens.GetRange(0, NextSignificant(tokens, -1)), 0).Length).Trim(), "hana_source")).Append(';');
            return sb.ToString();
        }

        /// <summary>One declaration (DECLARE name [CONSTANT] type [DEFAULT|:= x]) as a PL/pgSQL one.</summary>
        private static void Declare(List<Token> statement, Dictionary<string, Variable> variables, List<string> declarations)
        {
            var words = statement.FindAll(t => t.Kind != Kind.Space && t.Text != ";");
            if (words.Count == 0) return;
            var at = words[0].Is("DECLARE") ? 1 : 0;
            var name = Name(words[at]);
            var rest = statement.GetRange(statement.IndexOf(words[at]) + 1, statement.Count - statement.IndexOf(words[at]) - 1);
            rest = rest.FindAll(t => t.Text != ";");
            var constant = rest.Exists(t => t.Is("CONSTANT"));
            rest = rest.FindAll(t => !t.Is("CONSTANT"));
            var assign = rest.FindIndex(t => t.Is("DEFAULT") || t.Text == ":=" || t.Text == "=");
            var type = Translate(Join(assign < 0 ? rest : rest.GetRange(0, assign), 0), new List<string>(), out _).Trim();
            variables[Unquote(name)] = new Variable { Name = name, Type = type };
            var text = name + (constant ? " CONSTANT " : " ") + type;
            if (assign >= 0) text += " := " + Body(rest.GetRange(assign + 1, rest.Count - assign - 1), variables, false).Trim();
            declarations.Add(text + ";");
        }

        /// <summary>
        /// Body tokens for PL/pgSQL: :name is the parameter ($n) or the variable; for <paramref name="describe"/> each is a
        /// typed NULL instead (a select item that is only a variable is named after it), to learn a result set's columns.
        /// </summary>
        private static string Body(List<Token> tokens, Dictionary<string, Variable> variables, bool describe)
        {
            var list = new List<Token>();
            for (var k = 0; k < tokens.Count; k++)
            {
                var t = tokens[k];
                if (t.Kind == Kind.Param && t.Text[0] == ':' && variables.TryGetValue(t.Text.Substring(1), out var v))
                {
                    if (!describe)
                        list.Add(v.Parameter > 0 ? new Token(Kind.Param, "$" + v.Parameter) : new Token(Kind.Quoted, v.Name));
                    else
                    {
                        list.Add(new Token(Kind.Word, "CAST(NULL AS " + v.Type + ")"));
                        var before = LastSignificant(list.GetRange(0, list.Count - 1));
                        var after = NextSignificant(tokens, k);
                        if (Depth(tokens, k) == 0 && before != null && (before.Is("SELECT") || before.Text == ",")
                            && after >= 0 && (tokens[after].Text == "," || tokens[after].Is("FROM") || tokens[after].Text == ";"))
                            list.Add(new Token(Kind.Word, " AS " + v.Name));
                    }
                    continue;
                }
                list.Add(t);
            }
            var text = Translate(Join(list, 0), new List<string>(), out _);
            return describe ? text.Trim().TrimEnd(';') : text;
        }

        /// <summary>The index of the ';' that ends the statement starting at <paramref name="from"/> (or the end).</summary>
        private static int StatementEnd(List<Token> tokens, int from)
        {
            var depth = 0;
            for (var k = from; k < tokens.Count; k++)
            {
                if (tokens[k].Text == "(") depth++;
                if (tokens[k].Text == ")") depth--;
                if (tokens[k].Text == ";" && depth == 0) return k;
            }
            return tokens.Count;
        }

        private static int Depth(List<Token> tokens, int at)
        {
            var depth = 0;
            for (var k = 0; k < at; k++)
            {
                if (tokens[k].Text == "(") depth++;
                if (tokens[k].Text == ")") depth--;
            }
            return depth;
        }

        /// <summary>A dollar-quoted literal whose tag the text does not hold.</summary>
        private static string Dollar(string text, string tag)
        {
            var t = tag;
            for (var n = 1; text.Contains("$" + t + "$"); n++) t = tag + n;
            return "$" + t + "$" + text + "$" + t + "$";
        }
    }
}
