/*
 * Runs the licence library's queries, scalars, inserts and commands through one private Execute.
 * Execute opens a fresh connection, builds a command, lets the caller add parameters, runs a
 * delegate on the command and disposes both. GetDbConnection picks the engine from the connection
 * data: HANA by loading its provider type by name, anything else as a SqlConnection. ConvertScalar
 * turns the raw scalar into the caller's type, and InsertHana keeps the insert and its identity
 * query on one connection. The single instance is created on the first read of Instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using LicenseControlLib.ApiRequests.Interfaces;
using LicenseControlLib.Repositorio;

namespace LicenseControlLib
{
    /// <summary>
    /// Runs the licence library's SQL on the company database: SQL Server through SqlClient, HANA
    /// through the "Sap.Data.Hana" provider. Each call opens and closes its own connection.
    /// </summary>
    public class SqlDialectSingleton : ISqlDialect
    {
        private const string HANA_CONNECTION_TYPE = "Sap.Data.Hana.HanaConnection, Sap.Data.Hana";

        private static SqlDialectSingleton instance;
        public static SqlDialectSingleton Instance => instance ?? (instance = new SqlDialectSingleton());

        private SqlDialectSingleton() { }

        public IDbConnection GetDbConnection(DbConnectionString connectionParameter = null)
        {
            // Type.GetType with true throws when the HANA provider assembly cannot be loaded
            // instead of returning null; with no connection data the result is a SqlConnection
            // that has no connection string.
            IDbConnection connection = connectionParameter != null && connectionParameter.IsHana()
                ? (IDbConnection)Activator.CreateInstance(Type.GetType(HANA_CONNECTION_TYPE, true))
                : new SqlConnection();

            if (connectionParameter != null)
                connection.ConnectionString = connectionParameter.GetConnectionString();

            return connection;
        }

        private TResult Execute<TResult>(string sql, DbConnectionString connectionParameter, Action<IDbCommand> parametersSetter, Func<IDbCommand, TResult> execute)
        {
            // Every step runs inside both usings, so the delegate must finish all its reading
            // before it returns; the connection is closed as soon as it does.
            using (var connection = GetDbConnection(connectionParameter))
            {
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    parametersSetter?.Invoke(command);
                    return execute(command);
                }
            }
        }

        private static T ConvertScalar<T>(object value)
        {
            // Null and DBNull become default(T): 0 for long, null for reference or nullable types.
            // A value already of type T is returned as is, and any other value is converted to T
            // or to the type under a nullable. For example, a SQL Server COUNT(*) comes back as
            // int 1, and ChangeType turns it into long 1 for ExecuteScalar<long>.
            if (value == null || value == DBNull.Value) return default(T);
            if (value is T typed) return typed;
            return (T)Convert.ChangeType(value, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T));
        }

        public T ExecuteScalar<T>(string sql, DbConnectionString connectionParameter, Action<IDbCommand> parametersSetter = null)
            => Execute(sql, connectionParameter, parametersSetter, command => ConvertScalar<T>(command.ExecuteScalar()));

        public List<T> Get<T>(string sql, DbConnectionString connectionParameter, Func<IDataReader, T> execucaoDataReader)
            => Execute(sql, connectionParameter, null, command =>
            {
                var lista = new List<T>();
                // The reader is read to the end inside Execute, so the list is complete before the
                // connection closes.
                using (var reader = command.ExecuteReader())
                    while (reader.Read())
                        lista.Add(execucaoDataReader(reader));
                return lista;
            });

        public T GetScalar<T>(DbConnectionString connectionParameter, string sql)
            => ExecuteScalar<T>(sql, connectionParameter);

        public bool DbExits(DbConnectionString dbConnectionString, string dbName)
        {
            var sql = dbConnectionString.IsHana()
                ? "SELECT COUNT(*) FROM \"SYS\".\"SCHEMAS\" WHERE \"SCHEMA_NAME\" = ?"
                : "SELECT COUNT(*) FROM sys.databases WHERE name = @name";

            // True only when the count is above zero, so a name that is not in the catalogue gives
            // false.
            return ExecuteScalar<long>(sql, dbConnectionString, command =>
            {
                var parametro = command.CreateParameter();
                parametro.ParameterName = "@name";
                parametro.Value = dbName;
                command.Parameters.Add(parametro);
            }) > 0;
        }

        /// <summary>
        /// Runs the insert and reads the identity it generated on the same connection.
        /// </summary>
        public T InsertHana<T>(string sql, string tableName, DbConnectionString connectionParameter, Action<IDbCommand> parametersSetter = null)
            => Execute(sql, connectionParameter, parametersSetter, command =>
            {
                command.ExecuteNonQuery();
                // Clearing the parameters keeps the insert's values off the identity query, which
                // takes none. Reusing the same command keeps the query in the insert's session,
                // where CURRENT_IDENTITY_VALUE reports the identity just generated.
                command.Parameters.Clear();
                command.CommandText = "SELECT CURRENT_IDENTITY_VALUE() FROM DUMMY";
                return ConvertScalar<T>(command.ExecuteScalar());
            });

        public void ExecuteSql(string sql, DbConnectionString connectionParameter, Action<IDbCommand> parametersSetter = null)
            => Execute(sql, connectionParameter, parametersSetter, command => command.ExecuteNonQuery());
    }
}
