/*
 * Builds SQL text and connections for a HANA server, treating each company database as a schema.
 * The script builders escape quotes before embedding names. DbExists and CreateDbIfDosentExists
 * run those scripts through the shared Connection.Instance singleton. CreateDbIfDosentExists
 * points the shared ConnectionParameter.Database at CommomDb for the check and at the target
 * schema afterwards, so later calls through Connection.Instance use that schema.
 * ChangeDatabaseIfNeeded switches an open connection with SET SCHEMA.
 */
using System;
using System.Data;
using System.Data.Common;
using Obberel.DI.Extentiosn;

namespace Obberel.DI.SqlDialects
{
    public class SqlDialectHana : ISqlDialect
    {
        /// <summary>
        /// Doubles single quotes so a value can sit inside a '...' literal, e.g. O'Neil becomes
        /// O''Neil; null passes through as null.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Doubles double quotes so a name fits inside a "..." identifier, e.g. a"b becomes a""b;
        /// null stays null.
        /// </summary>
        private static string EscapeIdentifier(string value)
        {
            return value?.Replace("\"", "\"\"");
        }

        public string DbExistsScript(string dbName)
        {
            return "SELECT COUNT(1) FROM SCHEMAS WHERE SCHEMA_NAME='" + EscapeLiteral(dbName) + "'";
        }

        public string CreateDb(string dbName)
        {
            return $@"CREATE SCHEMA ""{EscapeIdentifier(dbName)}""";
        }

        public DbServerType DataServerType => DbServerType.Hana;

        public string CommomDb => "SBOCOMMON";
        /// <summary>
        /// Returns a query that yields 1, so HANA reports no read-committed-snapshot requirement;
        /// CheckIfReadCommitedSnapshotEnabled below does nothing for this dialect.
        /// </summary>
        public string ReadCommitSnapshotEnabled(string dataBaseName)
        {
            return string.Format(@"SELECT 1 FROM DUMMY");
        }

        public IDbConnection GetDbConnection(ConnectionParameter connectionParameter = null)
        {
            // The provider is looked up by invariant name at runtime, and CreateConnection may
            // return null, hence the null check before the connection string is set.
            var retorno = DbProviderFactories.GetFactory("Sap.Data.Hana").CreateConnection();

            if (connectionParameter != null && retorno != null)
                retorno.ConnectionString = this.GetConnString(connectionParameter);

            return retorno;
        }

        public string GetConnString(ConnectionParameter param)
        {
            // Database= is appended only when Server contains '@', its value taken from
            // SubStringInicioAte; the Server= part comes from SubStringAteFinal, and any '@' is
            // removed from both.
            return $@"Server={param.Server.SubStringAteFinal("@").Replace("@", string.Empty)};UserName={param.DBUser};Password={param.DBPassword};{(param.Server.Contains("@")? "Database="+ param.Server.SubStringInicioAte("@").Replace("@", string.Empty): string.Empty)}";
        }

        public void SetDefaultDatabase(string dbName)
        {
            Connection.Instance.ConnectionParameter.Database = dbName;
        }

        public void CheckIfReadCommitedSnapshotEnabled(string dbName)
        {
        }

        public void CreateDbIfDosentExists(string dbName)
        {
            // The existence check must run while the shared parameter points at CommomDb.
            SetDefaultDatabase(CommomDb);
            if (!this.DbExists(dbName))
            {
                string query = CreateDb(dbName);
                Connection.Instance.SqlServerExecute(query);
            }

            SetDefaultDatabase(dbName);
        }

        public long GetLastInsertId(string dbName,string tableName,string columnName)
        {
            var schema = EscapeLiteral(dbName);
            var table = EscapeLiteral(tableName);
            var column = EscapeLiteral(columnName);
            // Looks up a sequence in the schema whose name contains the column's column_id from
            // table_columns and whose RESET_BY_QUERY mentions the table name; an empty result
            // throws below.
            var seq = Connection.Instance.SqlExecuteScalar<string>($"select SEQUENCE_NAME  from sequences where SCHEMA_NAME = '{schema}' and sequence_name like '%' || (Select column_id From table_columns  Where SCHEMA_NAME = '{schema}' and TABLE_NAME = '{table}' And Column_name = '{column}') || '%' and RESET_BY_QUERY like '%{table}%'");
            if (string.IsNullOrWhiteSpace(seq))
                throw new Exception($"Não foi encontrado sequência para a tabela [{dbName}.{tableName}.{columnName}]");
   
            // CURRVAL reads the sequence's current value in this session.
            return Connection.Instance.SqlExecuteScalar<long>($"SELECT \"{EscapeIdentifier(dbName)}\".\"{EscapeIdentifier(seq)}\".CURRVAL FROM DUMMY");
        }

        public void ChangeDatabaseIfNeeded(IDbConnection dbConnection, ConnectionParameter connectionParameter = null)
        {
            connectionParameter = connectionParameter ?? Connection.Instance.ConnectionParameter;

            // The comparison ignores case, so "Abc" and "ABC" count as the same schema and no
            // command is sent.
            if (string.Equals(connectionParameter.Database, dbConnection.Database,
                StringComparison.InvariantCultureIgnoreCase))
                return;

            using (var cmd = dbConnection.CreateCommand())
            {
                cmd.CommandText = "SET SCHEMA \"" + EscapeIdentifier(connectionParameter.Database) + "\"";
                cmd.ExecuteNonQuery();
            }
        }

        public bool DbExists(string dbName)
        {
            var script = DbExistsScript(dbName);
            var exists = Connection
                .Instance
                .SqlExecuteScalar<int>(script);

            // Any nonzero count means the schema exists.
            return exists != 0;
        }

        public string GetAddonTableInSboQuery(string dbName)
        {
            return $@"Select Count(1) From M_CS_TABLES Where  SCHEMA_NAME = '{EscapeLiteral(dbName)}' " + @" And Table_Name like '%Version%'";
        }
    }
}
