/*
 * Checks a user-written SQL query before it is stored, and reads contract ids from the table that
 * query returns. Validate first strips comments but keeps quoted strings and bracketed names. The
 * remaining text must start with SELECT, contain none of the listed keywords as whole words, and
 * hold no semicolon once trailing ones are trimmed. Any failure throws. GetContractIds first calls
 * ValidateResult, which requires the contract id column.
 */
using System.Text.RegularExpressions;
using ContractOne.DI.Contracts;
using ContractOne.DI.Settings.EmailManagers.Exceptions;
using ContractOne.DI.Settings.EmailManagers.Results;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Obberel.DI;

namespace ContractOne.DI.Settings.EmailManagers;

public static class CustomQueryValidator
{
    private static readonly string[] ForbiddenCommands = new[]
    {
        "INSERT", "UPDATE", "DELETE", "DROP", "ALTER", "CREATE", "TRUNCATE", 
        "MERGE", "EXEC", "EXECUTE", "GRANT", "REVOKE", "DENY", "BACKUP", 
        "RESTORE", "INTO"
    };

    private static readonly Regex BlockCommentPattern = new Regex(@"/\*.*?\*/", RegexOptions.Singleline);
    private static readonly Regex LineCommentPattern = new Regex(@"--[^\r\n]*");
    private static readonly Regex CommentOrQuotedPattern = new Regex(
        @"'(?:[^']|'')*'|""(?:[^""]|"""")*""|\[(?:[^\]]|\]\])*\]|" + BlockCommentPattern.ToString() + "|" + LineCommentPattern.ToString(),
        RegexOptions.Singleline);
    /// <summary>
    /// Anchored to the start of the already-trimmed command, so leading comments or spaces don't
    /// matter. The \b rejects text such as SELECTX, and a query that starts with WITH also fails.
    /// </summary>
    private static readonly Regex SelectCommandPattern = new Regex(@"^SELECT\b", RegexOptions.IgnoreCase);

    /// <summary>
    /// Checks run in order, and the first failing one throws. Empty input and input that holds only
    /// comments both give EmptyCustomQueryException. Every other rejection is
    /// InvalidCustomQueryException.
    /// </summary>
    public static void Validate(string customQuery)
    {
        if (string.IsNullOrWhiteSpace(customQuery))
            throw new EmptyCustomQueryException();

        var command = GetCommand(customQuery);

        if (string.IsNullOrWhiteSpace(command))
            throw new EmptyCustomQueryException();

        if (!SelectCommandPattern.IsMatch(command))
            throw new InvalidCustomQueryException();

        // Whole-word, case-insensitive match. A column named CreateDate passes because no word
        // boundary follows CREATE, while SELECT ... INTO fails. Quoted text is kept, so 'UPDATE'
        // inside a string literal also rejects the query.
        if (HasForbiddenCommand(command))
            throw new InvalidCustomQueryException();

        // A semicolon inside a kept string literal also counts, so SELECT 'a;b' is rejected.
        if (HasMoreThanOneCommand(command))
            throw new InvalidCustomQueryException();
    }

    public static void ValidateResult(DataTable result)
    {
        if (result == null || !result.Columns.Contains(EmailManagerContractResult.FieldsName.ContractId))
            throw new CustomQueryWithoutContractException();
    }

    /// <summary>
    /// Skips null, DBNull, values whose text is not an integer, and ids of zero or less, and keeps
    /// only the first occurrence of each id. Example: rows 5, DBNull, "5", -1, 7 give [5, 7].
    /// </summary>
    public static List<int> GetContractIds(DataTable result)
    {
        ValidateResult(result);

        var contractIds = new List<int>();

        foreach (DataRow row in result.Rows)
        {
            var value = row[EmailManagerContractResult.FieldsName.ContractId];

            if (value == null || value is System.DBNull)
                continue;

            if (!int.TryParse(value.ToString(), out var contractId) || contractId <= 0)
                continue;

            if (!contractIds.Contains(contractId))
                contractIds.Add(contractId);
        }

        return contractIds;
    }

    private static string GetCommand(string customQuery)
    {
        var command = CommentOrQuotedPattern.Replace(customQuery,
            m => "'\"[".IndexOf(m.Value[0]) >= 0 ? m.Value : " ");
        // TrimEnd removes every trailing semicolon, then Trim runs again. "SELECT 1 ;" becomes
        // "SELECT 1", but "SELECT 1; ;" ends as "SELECT 1;" and is then rejected as more than one
        // command.
        return command.Trim().TrimEnd(';').Trim();
    }

    private static bool HasForbiddenCommand(string command)
    {
        return ForbiddenCommands.Any(c =>
            Regex.IsMatch(command, $@"\b{c}\b", RegexOptions.IgnoreCase));
    }

    private static bool HasMoreThanOneCommand(string command)
    {
        return command.Contains(";");
    }
}
