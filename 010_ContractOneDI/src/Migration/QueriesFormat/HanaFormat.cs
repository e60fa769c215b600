/*
 * Builds SAP HANA SQL text for the HANA branch of SqlFormat: it turns bracket-quoted names into
 * double-quoted ones and produces DDL and catalog lookups for columns, views and procedures. Names
 * inside double quotes pass through Identifier, which doubles embedded double quotes. Values
 * inside single-quoted literals pass through Literal, which doubles single quotes.
 */
using ContractOne.DI.Migration.QueriesFormat.QueriesInterface;
using ContractOne.DI.Sbo;
using Obberel.DI;

namespace ContractOne.DI.Migration.QueriesFormat;

public class HanaFormat : IHanaFormat
{
    /// <summary>
    /// A null value stays null, which string interpolation then renders as empty text.
    /// </summary>
    private static string Literal(string value) => value?.Replace("'", "''");

    private static string Identifier(string value) => value?.Replace("\"", "\"\"");

    /// <summary>
    /// Every bracket is replaced, including any inside string literals, and then each double dot
    /// collapses. For example, [DB]..[OINV] first becomes "DB".."OINV" and then "DB"."OINV".
    /// </summary>
    public string FormatQuery(string query)
    {
        /* Exemplo: [SBO_EMPRESA].[dbo].[OINV] */
        return query.Replace("[", "\"").Replace("]", "\"").Replace("..", ".");
    }

    public string DropColumn(string companyDb, string tableName, string fieldName)
    {
        var query = $"ALTER TABLE \"{Identifier(companyDb)}\".\"{Identifier(tableName)}\" DROP (\"{Identifier(fieldName)}\")";
        return query;
    }

    public string RenameColumn(string companyDb, string tableName, string oldColumnName, string newColumnName)
    {
        string query = $"RENAME COLUMN \"{Identifier(companyDb)}\".\"{Identifier(tableName)}\".\"{Identifier(oldColumnName)}\" TO \"{Identifier(newColumnName)}\"";
        return query;
    }

    public string FunctionFormat(string query, string oldFunction, string newFunction) => query.Replace(oldFunction, newFunction);

    public string ExistProcedureQuery(string companyDb, string procedureName)
    {
        var existQuery = $"SELECT * FROM \"PROCEDURES\" WHERE \"SCHEMA_NAME\" = '{Literal(companyDb)}' " +
                         $"AND \"PROCEDURE_NAME\" = '{Literal(procedureName)}'";
        return existQuery;
    }
    /// <summary>
    /// Only viewName is uppercased before the comparison, so it must not be null; the schema name
    /// is matched as given.
    /// </summary>
    public string ExistViewQuery(string companyDb, string viewName)
    {
        /* Exemplo: SELECT * FROM SYS.VIEWS WHERE VIEW_NAME = ‘MYVIEW’ AND SCHEMA_NAME = ‘TESTSCHEMA’; */
        var existViewQuery = $" SELECT * FROM sys.views " +
                             $"where SCHEMA_NAME = '{Literal(companyDb)}' AND VIEW_NAME = '{Literal(viewName.ToUpper())}'";
        return existViewQuery;
    }
    /// <summary>
    /// The schema comes from the current connection's CompanyDb rather than from an argument,
    /// unlike ExistProcedureQuery and ExistViewQuery.
    /// </summary>
    public string ExistColumn(string tableName, string columnName)
    {
        var companyDb = Connection.Instance.ConnectionParameter.CompanyDb;
        return $"SELECT COLUMN_NAME " +
               "\r\n                      FROM SYS.TABLE_COLUMNS " +
               $"\r\n                      WHERE " +
               $"\r\n                      SCHEMA_NAME = '{Literal(companyDb)}'" +
               $"\r\n                      AND TABLE_NAME = '{Literal(tableName)}'" +
               $"\r\n                      AND COLUMN_NAME = '{Literal(columnName)}'";

    }

    /// <summary>
    /// Aliasing LENGTH as COLUMN_SIZE gives the same result column name as
    /// SqlServerFormat.GetColumnSize, so callers can read either back end the same way.
    /// </summary>
    public string GetColumnSize(string tableName, string columnName)
    {
        var companyDb = Connection.Instance.ConnectionParameter.CompanyDb;
        return $"SELECT LENGTH AS COLUMN_SIZE" +
               "\r\n                      FROM SYS.TABLE_COLUMNS " +
               $"\r\n                      WHERE " +
               $"\r\n                      SCHEMA_NAME = '{Literal(companyDb)}'" +
               $"\r\n                      AND TABLE_NAME = '{Literal(tableName)}'" +
               $"\r\n                      AND COLUMN_NAME = '{Literal(columnName)}'";

    }
}
