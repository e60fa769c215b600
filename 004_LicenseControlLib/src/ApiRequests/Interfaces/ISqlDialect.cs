/*
 * Abstraction over database access in which every query method takes a DbConnectionString that
 * selects the target. Query parameters are supplied through an optional callback that receives the
 * IDbCommand, and Get builds its results through a caller-supplied reader function.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LicenseControlLib.Repositorio;

namespace LicenseControlLib.ApiRequests.Interfaces
{
    public interface ISqlDialect
    {
        IDbConnection GetDbConnection(DbConnectionString connectionParameter = null);

        T ExecuteScalar<T>(string sql, DbConnectionString connectionParameter, Action<IDbCommand> parametersSetter = null);

        /// <summary>
        /// execucaoDataReader turns reader data into T values, which are returned as a
        /// List&lt;T&gt;.
        /// </summary>
        List<T> Get<T>(string sql, DbConnectionString connectionParameter, Func<IDataReader, T> execucaoDataReader);

        T GetScalar<T>(DbConnectionString connectionParameter, string sql);

        bool DbExits(DbConnectionString dbConnectionString, string dbName);

        T InsertHana<T>(string sql, string tableName, DbConnectionString connectionParameter, Action<IDbCommand> parametersSetter = null);

        void ExecuteSql(string sql, DbConnectionString connectionParameter, Action<IDbCommand> parametersSetter = null);
    }
}
