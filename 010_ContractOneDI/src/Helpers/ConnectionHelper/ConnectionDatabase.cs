/*
 * Checks whether a SQL Server or SAP HANA database can be opened with given credentials, and
 * builds the connection strings for both. ConnectionSetting carries the server, database, user,
 * password and an integer server type, and rejects blank text fields when it is constructed.
 * ConnectionDatabase turns a setting into a connection string, then opens and closes a connection
 * to test it. The HANA path loads its provider by invariant name through DbProviderFactories, so
 * that provider must be registered for the process.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Obberel.DI;
using Obberel.DI.SqlDialects;
using SAPbobsCOM;

namespace ContractOne.DI.Helpers.ConnectionHelper
{
    public class ConnectionDatabase : IConnectionDatabase
    {
        /// <summary>
        /// Invariant name passed to DbProviderFactories.GetFactory; if no provider is registered
        /// under this name, GetFactory throws before any connection is attempted.
        /// </summary>
        private const string PROVIDER_NAME_HANA = "Sap.Data.Hana";

        /// <summary>
        /// Returns true only when the state right after Open is Open. A failed open throws from
        /// Open instead of returning false, so callers must handle exceptions as well as the
        /// result.
        /// </summary>
        public bool IsConnectedMsSql(ConnectionSetting settings)
        {
            var isConnected = false;
            using (var sqlConnection = new SqlConnection())
            {
                sqlConnection.ConnectionString = GetConnStringMsSql(settings);
                sqlConnection.Open();
                isConnected = ConnectionState.Open.Equals(sqlConnection.State);
                sqlConnection.Close();
            }

            return isConnected;
        }

        public bool IsConnectedHana(ConnectionSetting settings)
        {
            var isConnected = false;
            IDbConnection dbConnection = null;
            var factory = DbProviderFactories.GetFactory(PROVIDER_NAME_HANA);

            dbConnection = factory.CreateConnection();
            dbConnection.ConnectionString = GetConnStringHana(settings);

            // As with the SQL Server check, an unreachable server or bad credentials surface as an
            // exception from Open rather than a false result.
            dbConnection.Open();
            isConnected = ConnectionState.Open.Equals(dbConnection.State);
            dbConnection.Close();

            return isConnected;
        }

        public string GetConnStringMsSql(ConnectionSetting settings)
        {
            var connStr = new SqlConnectionStringBuilder();
            connStr.DataSource = settings.Server;
            connStr.InitialCatalog = settings.Database;
            connStr.UserID = settings.User;
            connStr.Password = settings.Password;

            return connStr.ToString();
        }

        public string GetConnStringHana(ConnectionSetting settings)
        {
            var connStr = new ConnectionParameter();
            // Only a ServerType equal to dst_HANADB maps to HANA; every other value falls back to
            // dst_MSSQL2012, including other SQL Server versions.
            connStr.DbServerType = settings.ServerType == (int)BoDataServerTypes.dst_HANADB ? DbServerType.dst_HANADB : DbServerType.dst_MSSQL2012;
            connStr.Server = settings.Server;
            connStr.Database = settings.Database;
            connStr.DBUser = settings.User;
            connStr.DBPassword = settings.Password;

            return connStr.ToString();
        }

        /// <summary>
        /// This method is not declared on IConnectionDatabase, so callers can reach it only through
        /// the concrete class.
        /// </summary>
        public bool IsServerTypeHana(BoDataServerTypes serverType)
        {
            return BoDataServerTypes.dst_HANADB.Equals(serverType);
        }
    }

    public class ConnectionSetting
    {
        /// <summary>
        /// Validate runs after every field is assigned, so no instance can exist with a null or
        /// empty server, database, user or password. ServerType is not checked and can be changed
        /// later through its setter.
        /// </summary>
        public ConnectionSetting(string server, string database, string user, string password, int serverType)
        {
            Server = server;
            Database = database;
            User = user;
            Password = password;
            ServerType = serverType;

            Validate();
        }

        public string Server { get; }

        public string Database { get; }

        public string User { get; }

        public string Password { get; }

        public int ServerType { get; set; }

        private void Validate()
        {
            if (string.IsNullOrEmpty(Server))
                throw new Exception("Servidor não informado");

            if (string.IsNullOrEmpty(Database))
                throw new Exception("Banco de dados não informado");

            if (string.IsNullOrEmpty(User))
                throw new Exception("Usuário DB não informado");

            if (string.IsNullOrEmpty(Password))
                throw new Exception("Senha DB não informada");
        }
    }
}
