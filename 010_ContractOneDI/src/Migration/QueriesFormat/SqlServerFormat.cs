/*
 * Builds SQL Server text for the non-HANA branch of SqlFormat. Names inside square brackets pass
 * through Bracket, which doubles closing brackets, and literal values pass through Literal, which
 * doubles single quotes. The lookups search the current database's catalog views by name, with no
 * schema filter.
 */
using ContractOne.DI.Migration.QueriesFormat.QueriesInterface;

namespace ContractOne.DI.Migration.QueriesFormat;

public class SqlServerFormat : ISqlServerFormat
{
    private static string Literal(string value) => value?.Replace("'", "''");

    private static string Bracket(string value) => value?.Replace("]", "]]");

    /// <summary>
    /// The db..table form resolves the table in the default schema of the named database.
    /// </summary>
    public string DropColumn(string companyDb, string tableName, string fieldName)
    {
        var query = $"Alter Table [{Bracket(companyDb)}]..[{Bracket(tableName)}] DROP COLUMN [{Bracket(fieldName)}]";
        return query;
    }

    /// <summary>
    /// sp_rename gets table.column as one quoted string, so the table is looked up in the current
    /// database.
    /// </summary>
    public string RenameColumn(string tableName, string oldColumnName, string newColumnName)
    {
        return $"EXEC sp_RENAME '{Literal(tableName)}.{Literal(oldColumnName)}', '{Literal(newColumnName)}', 'COLUMN'";
    }

    public string ExistProcedureQuery(string procedureName)
    {
        return "SELECT * " +
               "\r\n                   FROM information_schema.routines " +
               "\r\n                   WHERE routine_type = 'PROCEDURE'" +
               "\r\n                   AND ROUTINE_NAME='" + Literal(procedureName) + "'";
    }
    /// <summary>
    /// sys.all_views lists system views as well as user views, and the match is on name alone.
    /// </summary>
    public string ExistViewQuery(string viewName)
    {
        return "SELECT * FROM sys.all_views WHERE [name] = '" + Literal(viewName) + "'";
    }
    public string ExistColumn(string tableName, string columnName)
    {
        return "SELECT COLUMN_NAME " +
               "FROM INFORMATION_SCHEMA.COLUMNS " +
               $"\r\n                      WHERE TABLE_NAME = '{Literal(tableName)}'" +
               $"\r\n                      AND COLUMN_NAME = '{Literal(columnName)}'";
    }

    /// <summary>
    /// CHARACTER_MAXIMUM_LENGTH is NULL for non-character columns and -1 for max-length types.
    /// </summary>
    public string GetColumnSize(string tableName, string columnName)
    {
        return "SELECT CHARACTER_MAXIMUM_LENGTH AS COLUMN_SIZE " +
               "\r\n                      FROM INFORMATION_SCHEMA.COLUMNS " +
               $"\r\n                      WHERE TABLE_NAME = '{Literal(tableName)}'" +
               $"\r\n                      AND COLUMN_NAME = '{Literal(columnName)}'";
    }
    
}
