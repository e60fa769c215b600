/*
 * Engine-specific database scripts, connections and generated keys; the connection reaches the
 * engine through it, as TableAdapter.Add does for a new row's key.
 */
using System.Data;

namespace Obberel.DI
{
    /// <summary>
    /// What differs between the database engines: database/schema handling, connections and the
    /// last generated key.
    /// </summary>
    public interface ISqlDialect
    {
        DbServerType DataServerType { get; }
        string CommomDb { get; }
        string DbExistsScript(string dbName);
        string CreateDb(string dbName);
        string ReadCommitSnapshotEnabled(string dataBaseName);
        IDbConnection GetDbConnection(ConnectionParameter connectionParameter = null);
        string GetConnString(ConnectionParameter param);
        void SetDefaultDatabase(string dbName);
        void CheckIfReadCommitedSnapshotEnabled(string dbName);
        void CreateDbIfDosentExists(string dbName);
        /// <summary>
        /// Add calls it right after its insert, in the same transaction, with the connection's
        /// database when DBName is empty; the result becomes an int unless the key is Int64.
        /// </summary>
        long GetLastInsertId(string dbName, string tableName, string columnName);
        void ChangeDatabaseIfNeeded(IDbConnection dbConnection, ConnectionParameter connectionParameter = null);
        bool DbExists(string dbName);
        string GetAddonTableInSboQuery(string dbName);
    }
}
