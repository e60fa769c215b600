/*
 * Builds dialect-specific SQL for HANA or SQL Server and runs it as single-value queries through
 * SqlDialectSingleton.Instance. Each method asks the connection string IsHana() and picks the
 * matching text, so callers get one API for both databases. Callers use it to read versions and
 * the server date, to test whether SLD databases, tables and columns exist, to read a column's
 * type and to rename a primary key. Names and values spliced into the SQL go through the private
 * Literal, Identifier or HanaIdentifier helpers at the bottom.
 */
using LicenseControlLib.Models;
using LicenseControlLib.Repositorio;
using System;

namespace LicenseControlLib
{
    public static class QueryService
    {
        /// <summary>
        /// The SQL Server query is the default and is replaced only for HANA. The scalar comes back
        /// as a string in either case.
        /// </summary>
        public static string GetDataBaseVersion(DbConnectionString dbConnectionString)
        {
            var versionQuery = "SELECT SERVERPROPERTY('productversion')";

            if (dbConnectionString.IsHana())
                versionQuery = "Select \"VERSION\" From \"M_DATABASE\"";

            var reader = SqlDialectSingleton.Instance.ExecuteScalar<string>(versionQuery, dbConnectionString, null);
            return reader;
        }

        public static string GetSapVersion(DbConnectionString dbConnectionString)
        {
            if (dbConnectionString.IsHana())
            {
                // The database name becomes a quoted HANA schema, so HanaIdentifier doubles any
                // embedded double quote. The CINF version is read as an int and returned as text.
                var query = $"Select \"Version\" From \"{HanaIdentifier(dbConnectionString.DBName)}\".\"CINF\"";
                return SqlDialectSingleton.Instance.ExecuteScalar<int>(query, dbConnectionString, null).ToString();
            }
            else
            {
                // The empty schema in "..[CINF]" lets SQL Server use the default schema of that
                // database.
                var query = $@"Select Version From [{Identifier(dbConnectionString.DBName)}]..[CINF]";
                return SqlDialectSingleton.Instance.ExecuteScalar<int>(query, dbConnectionString, null).ToString();
            }
        }

        public static DateTime GetServerDate(DbConnectionString dbConnectionString)
        {
            var query = "Select GetDate()";
            if (dbConnectionString.IsHana())
                query = "SELECT current_timestamp FROM DUMMY";

            return SqlDialectSingleton.Instance.ExecuteScalar<DateTime>(query, dbConnectionString, null);
        }

        /// <summary>
        /// The name checked differs by dialect: the SLDModel.SLDData database on SQL Server, the
        /// SLDDATA schema on HANA.
        /// </summary>
        public static bool TemOBancoSldDate(DbConnectionString dbConnectionString)
        {
            var dataBaseName = "SLDModel.SLDData";
            if (dbConnectionString.IsHana())
                dataBaseName = "SLDDATA";

            return SqlDialectSingleton.Instance.DbExits(dbConnectionString, dataBaseName);
        }

        public static int ExitsTableSql(DbConnectionString dbConnectionString, string dataBaseName, string tableName)
        {
            int result = 0;
            if (dbConnectionString.IsHana())
            {
                var query = "Select COUNT(TABLE_NAME) From Tables Where SCHEMA_NAME = '" + Literal(dataBaseName) + "' and TABLE_NAME = '" + Literal(tableName) + "'";
                // On HANA, COUNT comes back as a 64-bit value, so it is read as long and then
                // parsed into an int through its text.
                result = int.Parse(SqlDialectSingleton.Instance.ExecuteScalar<long>(query, dbConnectionString, null).ToString());
            }
            else
            {
                // sys.tables is read inside the named database, so the count covers only that
                // database's tables.
                var query = "Select COUNT(name) From [" + Identifier(dataBaseName) + "].SYS.tables Where name = '" + Literal(tableName) + "'";
                result = SqlDialectSingleton.Instance.ExecuteScalar<int>(query, dbConnectionString, null);
            }
            return result;
        }

        public static int ExistsColumn(DbConnectionString dbConnectionString, string dataBaseName, string column, string tableName)
        {
            if (dbConnectionString.IsHana())
            {
                string query = string.Format(@"Select COUNT(TABLE_NAME) From SYS.TABLE_COLUMNS WHERE SCHEMA_NAME = '{0}' AND TABLE_NAME = '{1}' AND COLUMN_NAME = '{2}' ", Literal(dataBaseName), Literal(tableName), Literal(column));
                return int.Parse(SqlDialectSingleton.Instance.ExecuteScalar<long>(query, dbConnectionString, null).ToString());
            }
            else
            {
                // OBJECT_ID takes a string, so the names in {3} and {4} are bracket-escaped first
                // and then quote-escaped. For example, a database a]b' becomes [a]]b''] inside the
                // literal.
                string query = string.Format(@"SELECT COUNT([{0}].[SYS].[COLUMNS].NAME) 
	                                            FROM [{0}].[SYS].[COLUMNS] 
	                                            WHERE [{0}].[SYS].[COLUMNS].NAME = '{2}' 
	                                            AND [{0}].[SYS].[COLUMNS].OBJECT_ID = OBJECT_ID('[{3}]..[{4}]');", Identifier(dataBaseName), Identifier(tableName), Literal(column), Literal(Identifier(dataBaseName)), Literal(Identifier(tableName)));
                return SqlDialectSingleton.Instance.ExecuteScalar<int>(query, dbConnectionString, null);
            }
        }

        /// <summary>
        /// This runs only on SQL Server; on HANA it does nothing. If the table's primary key is
        /// named after the database, it is dropped and recreated as a clustered key on Id, named
        /// after the table. For example, database Lic and table Users: PK_Lic is replaced by
        /// PK_Users.
        /// </summary>
        public static void AlterPrimaryKeyIfWrong(DbConnectionString dbConnectionString, string dataBaseName, string tableName)
        {
            if (!dbConnectionString.IsHana())
            {
                // A null tableName is compared as an empty string. That matches no table, so
                // nothing is altered.
                var existsValue = string.Format(@"SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLE_CONSTRAINTS WHERE CONSTRAINT_TYPE = 'PRIMARY KEY' AND TABLE_CATALOG = '{0}'  AND TABLE_NAME = '{1}' AND CONSTRAINT_NAME = 'PK_{0}'", Literal(dataBaseName), Literal(tableName ?? ""));
                var existsDefaulKey = Convert.ToInt32(SqlDialectSingleton.Instance.ExecuteScalar<int>(existsValue, dbConnectionString, null));
                if (existsDefaulKey > 0)
                    SqlDialectSingleton.Instance.ExecuteSql(string.Format(@"ALTER TABLE [{0}]..[{1}] DROP CONSTRAINT [PK_{0}]; ALTER TABLE [{0}]..[{1}] ADD CONSTRAINT [PK_{1}] PRIMARY KEY CLUSTERED ( [Id] ASC ) WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]", Identifier(dataBaseName), Identifier(tableName ?? "")), dbConnectionString, null);
            }
        }

        public static string GetColumnDataType(DbConnectionString dbConnectionString, string dataBaseName, string tableName, string columnName)
        {
            string query;
            if (dbConnectionString.IsHana())
            {
                // On HANA, NVARCHAR and VARCHAR get their length appended, for example
                // NVARCHAR(50). Other types return the bare name. No match yields whatever
                // ExecuteScalar returns for an empty result.
                query = $@"SELECT 
                                        CASE
                                            WHEN DATA_TYPE_NAME = 'NVARCHAR' THEN DATA_TYPE_NAME || '(' || LENGTH || ')'
                                            WHEN DATA_TYPE_NAME = 'VARCHAR' THEN DATA_TYPE_NAME || '(' || LENGTH || ')'
                                            ELSE DATA_TYPE_NAME
                                        END AS FormattedType
                                    FROM TABLE_COLUMNS
                                    WHERE TABLE_NAME = '{Literal(tableName)}'
                                        AND SCHEMA_NAME = '{Literal(dataBaseName)}'
                                        AND COLUMN_NAME = '{Literal(columnName)}'";

                return SqlDialectSingleton.Instance.ExecuteScalar<string>(query, dbConnectionString, null);
            }
            else
            {
                // A length of -1 on nvarchar is shown as nvarchar(max). Otherwise ISNULL drops the
                // parentheses when the length is NULL: int gives "int", varchar of 20 gives
                // "varchar(20)".
                query = $@"SELECT 
                                            CASE
                                                WHEN DATA_TYPE = 'nvarchar' AND CHARACTER_MAXIMUM_LENGTH = -1 THEN 'nvarchar(max)'
                                                ELSE DATA_TYPE + ISNULL('(' + CAST(CHARACTER_MAXIMUM_LENGTH AS VARCHAR) + ')', '')
                                            END AS FormattedType
                                        FROM [{Identifier(dataBaseName)}].INFORMATION_SCHEMA.COLUMNS
                                        WHERE TABLE_NAME = '{Literal(tableName)}'
                                            AND COLUMN_NAME = '{Literal(columnName)}';";

                return SqlDialectSingleton.Instance.ExecuteScalar<string>(query, dbConnectionString, null);
            }
        }

        /// <summary>
        /// Doubles single quotes so the value stays inside a '...' literal. A null input gives
        /// null, which string building turns into empty text.
        /// </summary>
        private static string Literal(string value) => value?.Replace("'", "''");

        /// <summary>
        /// Doubles a closing bracket so the value stays inside a [...] identifier.
        /// </summary>
        private static string Identifier(string value) => value?.Replace("]", "]]");

        private static string HanaIdentifier(string value) => value?.Replace("\"", "\"\"");
    }
}
