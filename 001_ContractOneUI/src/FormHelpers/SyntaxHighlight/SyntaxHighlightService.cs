using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Services;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;

namespace ContractOne.UI.FormHelpers.SyntaxHighlight
{
    /// <summary>
    /// Colours the SQL and expression text of the query editors: key words, quoted text, numbers and
    /// comments; and, where given, the field names the expression editors offer.
    /// </summary>
    public class SyntaxHighlightService : ISyntaxHighlightService
    {
        private static readonly string[] KeyWords =
        {
            "SELECT", "FROM", "WHERE", "AND", "OR", "NOT", "IN", "IS", "NULL", "AS", "ON", "JOIN", "INNER", "LEFT", "RIGHT",
            "OUTER", "FULL", "CROSS", "GROUP", "BY", "ORDER", "HAVING", "DISTINCT", "TOP", "UNION", "ALL", "CASE", "WHEN",
            "THEN", "ELSE", "END", "EXISTS", "BETWEEN", "LIKE", "INSERT", "INTO", "VALUES", "UPDATE", "SET", "DELETE",
            "ASC", "DESC", "WITH", "CAST", "COALESCE", "IFNULL", "ISNULL", "SUM", "COUNT", "MIN", "MAX", "AVG", "DECLARE", "IF"
        };

        private static readonly SyntaxHighlightProperties KeyWordProperties = new SyntaxHighlightProperties { ForeColor = Color.Blue };
        private static readonly SyntaxHighlightProperties TextProperties = new SyntaxHighlightProperties { ForeColor = Color.Brown };
        private static readonly SyntaxHighlightProperties NumberProperties = new SyntaxHighlightProperties { ForeColor = Color.DarkCyan };
        private static readonly SyntaxHighlightProperties CommentProperties = new SyntaxHighlightProperties { ForeColor = Color.Green };
        private static readonly SyntaxHighlightProperties WordProperties = new SyntaxHighlightProperties { ForeColor = Color.DarkMagenta };

        private readonly Document _document;
        private readonly Regex _pattern;

        public SyntaxHighlightService(Document document) : this(document, null)
        {
        }

        public SyntaxHighlightService(Document document, string[] words)
        {
            _document = document;
            var parts = new List<string>
            {
                @"(?<comment>--[^\n]*|/\*.*?\*/)",
                @"(?<text>'(?:[^']|'')*')",
            };
            var wordList = (words ?? new string[0]).Where(w => !string.IsNullOrWhiteSpace(w)).OrderByDescending(w => w.Length).Select(Regex.Escape).ToList();
            if (wordList.Count > 0)
                parts.Add(@"(?<word>" + string.Join("|", wordList) + ")");
            parts.Add(@"(?<key>\b(?:" + string.Join("|", KeyWords) + @")\b)");
            parts.Add(@"(?<number>\b\d+(?:[.,]\d+)?\b)");
            _pattern = new Regex(string.Join("|", parts), RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }

        public void Execute()
        {
            var tokens = new List<SyntaxHighlightToken>();
            foreach (Match m in _pattern.Matches(_document.Text ?? string.Empty))
            {
                var properties = m.Groups["comment"].Success ? CommentProperties
                    : m.Groups["text"].Success ? TextProperties
                    : m.Groups["word"].Success ? WordProperties
                    : m.Groups["key"].Success ? KeyWordProperties
                    : NumberProperties;
                tokens.Add(new SyntaxHighlightToken(m.Index, m.Length, properties));
            }
            _document.ApplySyntaxHighlight(tokens);
        }

        public void ForceExecute()
        {
            Execute();
        }
    }
}
