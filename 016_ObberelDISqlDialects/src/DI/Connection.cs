/*
 * Holds one shared Connection object, created on first use, whose ConnectionParameter chooses the
 * server, the dialect and the database, while the open IDbConnection itself is kept per thread.
 * GetConnection reopens that thread's connection only when the server type, server, credentials or
 * connection flags change, then switches it to ConnectionParameter.Database. CreateCommand builds
 * every command on it, binds TableAdapterField parameters and joins the current TransManager
 * transaction, and the query, execute and scalar helpers wrap it. The column helpers build catalog
 * queries for either HANA or SQL Server.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Obberel.DI.SqlDialects;

namespace Obberel.DI
{
    /// <summary>
    /// The one connection of the process to the database server. Each thread keeps its own open
    /// connection, so session state (the current schema, a sequence's CURRVAL, the transaction of
    /// TransManager) holds from one command to the next.
    /// </summary>
    public class Connection
    {
        /// <summary>
        /// Not thread-static: every thread sees the same instance and the same ConnectionParameter,
        /// while each thread keeps its own open connection.
        /// </summary>
        private static Connection _instance;

        [ThreadStatic]
        private static IDbConnection _dbConnection;

        /// <summary>
        /// The key this thread's connection was opened with, compared in GetConnection to tell
        /// whether the parameters have changed.
        /// </summary>
        [ThreadStatic]
        private static string _dbConnectionString;

        public static Connection Instance
        {
            get { return _instance ?? (_instance = new Connection()); }
            // Replacing the instance leaves the thread's open connection in place, and the new
            // instance reuses it when its key matches.
            set { _instance = value; }
        }

        public ConnectionParameter ConnectionParameter { get; set; } = new ConnectionParameter();

        public bool IsHana => ConnectionParameter.DbServerType == DbServerType.Hana;

        /// <summary>
        /// When set, DataBaseAdapter.Start does not create the database/schema.
        /// </summary>
        public bool DontCreateDb { get; set; }

        public ISqlDialect Dialect => SqlDialectFactory.GetDialect(ConnectionParameter.DbServerType);

        /// <summary>
        /// The open connection of this thread, switched to ConnectionParameter.Database.
        /// </summary>
        public IDbConnection GetConnection()
        {
            var dialect = Dialect;
            // The database is switched on the open connection, so it is no reason to reconnect.
            var p = ConnectionParameter;
            // Database, CompanyDb, UserName, Password and ApplicationName are not part of the key,
            // so changing them never reopens the connection; changing Server or DBUser does.
            var connString = $"{p.DbServerType}|{p.Server}|{p.DBUser}|{p.DBPassword}|{p.IsHostedEnvironment}|{p.TrustedConnection}";
            // A connection that is missing, no longer Open, or opened with another key is
            // replaced.
            if (_dbConnection == null || _dbConnection.State != ConnectionState.Open || _dbConnectionString != connString)
            {
                _dbConnection?.Dispose();
                _dbConnection = dialect.GetDbConnection(ConnectionParameter);
                // The key is stored before Open, so if Open throws, the next call finds the
                // connection not Open and tries again.
                _dbConnectionString = connString;
                _dbConnection.Open();
            }

            return Switch(dialect, _dbConnection);
        }

        private IDbConnection Switch(ISqlDialect dialect, IDbConnection connection)
        {
            // With no Database set, the connection stays on whichever database it was last
            // switched to.
            if (!string.IsNullOrEmpty(ConnectionParameter.Database))
                dialect.ChangeDatabaseIfNeeded(connection, ConnectionParameter);
            return connection;
        }

        /// <summary>
        /// Closes this thread's connection; the next command opens a new one.
        /// </summary>
        public void Close()
        {
            // Only this thread's connection is closed; other threads keep theirs.
            _dbConnection?.Dispose();
            _dbConnection = null;
        }

        public IDbCommand CreateCommand(string sql, IEnumerable<TableAdapterField> parameters = null)
        {
            var command = GetConnection().CreateCommand();
            command.CommandText = sql;
            // Joins the transaction of TransManager.Current when Current is set; otherwise the
            // command runs without one.
            command.Transaction = TransManager.Current?.Transaction;
            if (parameters != null)
            {
                foreach (var field in parameters)
                {
                    var parameter = command.CreateParameter();
                    // A field with no ParameterName binds under its column name. ExistsColumns
                    // sets names from the dialect generator so they match its positional markers.
                    parameter.ParameterName = field.ParameterName ?? field.Name;
                    parameter.DbType = field.DbType;
                    parameter.Value = field.GetDbValue();
                    command.Parameters.Add(parameter);
                }
            }

            return command;
        }

        public DataTable SqlServerQuery(string sql, IEnumerable<TableAdapterField> parameters = null)
        {
            using (var command = CreateCommand(sql, parameters))
            using (var reader = command.ExecuteReader())
            {
                var table = new DataTable();
                var columns = new List<DataColumn>();
                for (var i = 0; i < reader.FieldCount; i++)
                {
                    var name = reader.GetName(i);
                    var unique = name;
                    // Duplicate names get a number: three columns named NAME become NAME, NAME1
                    // and NAME2.
                    for (var n = 1; table.Columns.Contains(unique); n++)
                        unique = name + n;
                    // A provider that reports no type gets an object column.
                    columns.Add(table.Columns.Add(unique, reader.GetFieldType(i) ?? typeof(object)));
                }

                // One buffer serves every row; Rows.Add copies its values into a new DataRow.
                var values = new object[reader.FieldCount];
                while (reader.Read())
                {
                    reader.GetValues(values);
                    table.Rows.Add(values);
                }

                return table;
            }
        }

        public int SqlServerExecute(string sql, IEnumerable<TableAdapterField> parameters = null)
        {
            using (var command = CreateCommand(sql, parameters))
                return command.ExecuteNonQuery();
        }

        public T SqlExecuteScalar<T>(string sql, IEnumerable<TableAdapterField> parameters = null)
        {
            using (var command = CreateCommand(sql, parameters))
                return TableAdapterField.ConvertTo<T>(command.ExecuteScalar());
        }

        public void RenameColumn(string dataBaseName, string tableName, string oldName, string newName)
        {
            var sql = IsHana
                ? $"RENAME COLUMN \"{dataBaseName}\".\"{tableName}\".\"{oldName}\" TO \"{newName}\""
                : $"EXEC [{dataBaseName}].dbo.sp_rename '[{tableName}].[{oldName}]', '{newName}', 'COLUMN'";
            SqlServerExecute(sql);
        }

        public bool ExistsColumn(string dataBaseName, string tableName, string columnName)
        {
            // Matches case-insensitively, so whscode finds WhsCode.
            return ExistsColumns(dataBaseName, tableName).Contains(columnName, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The column names of a table; none when the table does not exist.
        /// </summary>
        public List<string> ExistsColumns(string dataBaseName, string tableName)
        {
            var generator = SqlDialectFactory.Generator;
            var schema = new TableAdapterField("SchemaName", null, DbType.String) { Value = dataBaseName, ParameterName = generator.ParameterName(0) };
            var table = new TableAdapterField("TableName", null, DbType.String) { Value = tableName, ParameterName = generator.ParameterName(1) };
            var sql = IsHana
                ? $"SELECT COLUMN_NAME FROM TABLE_COLUMNS WHERE SCHEMA_NAME = {generator.ParameterMarker(0)} AND TABLE_NAME = {generator.ParameterMarker(1)}"
                : $"SELECT COLUMN_NAME FROM [{dataBaseName}].INFORMATION_SCHEMA.COLUMNS WHERE TABLE_CATALOG = {generator.ParameterMarker(0)} AND TABLE_NAME = {generator.ParameterMarker(1)}";
            return SqlServerQuery(sql, new[] { schema, table }).Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToList();
        }
    }
}
