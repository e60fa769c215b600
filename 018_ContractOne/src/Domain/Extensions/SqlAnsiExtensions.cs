using System.Text;
using System.Text.RegularExpressions;

namespace ContractOne.Domain.Extensions;

/// <summary>
/// The repositories write their SQL in T-SQL style ([names], ISNULL, db..table) and pass it through
/// these before running it, so the same text runs on SQL Server and on HANA (Runtime.IsHana).
/// </summary>
public static class SqlAnsiExtensions
{
    /// <summary>
    /// Bracketed identifiers become ANSI quoted identifiers, [T0].[DocEntry] -> "T0"."DocEntry",
    /// which both servers read; text inside string literals is left as it is.
    /// </summary>
    public static string ToSQLAnsi(this string sql)
    {
        if (string.IsNullOrEmpty(sql)) return sql;

        var builder = new StringBuilder(sql.Length);
        var inLiteral = false;
        var previous = '\0';
        foreach (var c in sql)
        {
            if (c == '\'') inLiteral = !inLiteral;
            // [JDT1][T9] (a table and its alias) must stay two names: "JDT1" "T9", not "JDT1""T9"
            if (!inLiteral && c == '[' && previous == ']') builder.Append(' ');
            builder.Append(!inLiteral && (c == '[' || c == ']') ? '"' : c);
            previous = c;
        }

        return builder.ToString();
    }

    /// <summary>
    /// On HANA, ISNULL( becomes IFNULL(; SQL Server keeps ISNULL.
    /// </summary>
    public static string IfNullOrIsNull(this string sql)
    {
        if (!Runtime.IsHana || string.IsNullOrEmpty(sql)) return sql;
        return Regex.Replace(sql, @"\bISNULL\s*\(", "IFNULL(", RegexOptions.IgnoreCase);
    }

    /// <summary>
    /// On HANA, the SQL Server form database..table becomes database.table.
    /// </summary>
    public static string IfDualDots(this string sql)
    {
        if (!Runtime.IsHana || string.IsNullOrEmpty(sql)) return sql;
        return sql.Replace("..", ".");
    }
}
