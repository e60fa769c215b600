/*
 * Supplies SQL Server statements and connections for the 2005 and 2008 server types; the internal
 * constructor rejects any other type. Script builders escape names, with quotes doubled in
 * literals and ']' doubled in bracketed identifiers. DbExists, CheckIfReadCommitedSnapshotEnabled
 * and CreateDbIfDosentExists run those scripts through the shared Connection.Instance. A new
 * database is created with a fixed collation, simple recovery and read-committed snapshot, inside
 * a TransManager scope. Afterwards the shared ConnectionParameter.Database points at the new
 * database.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Obberel.DI.SqlDialects
{
    public class SqlDialectSqlServer : ISqlDialect
    {
        /// <summary>
        /// Collation applied to every database that CreateDb creates.
        /// </summary>
        private const string DEFAULT_COLLATE = "SQL_Latin1_General_CP850_CI_AS";

        /// <summary>
        /// The type is stored first so the check can read it; with any other type the constructor
        /// throws and no instance is returned.
        /// </summary>
        internal SqlDialectSqlServer(DbServerType dbServerType)
        {
            DataServerType = dbServerType;
            CheckIfDbTypeIsSqlServer();
        }

        private void CheckIfDbTypeIsSqlServer()
        {
            if (DataServerType == DbServerType.SqlServer2005
                            || DataServerType == DbServerType.SqlServer2008)
            {
                return;
            }

            throw new Exception(string.Format("DbBaseServer deve ser DbServerType.SqlServer2005 " +
                                                 "ou DbServerType.SqlServer2008 e o valor informado é [{0}]",
                DataServerType));
        }

        private static string EscapeLiteral(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Doubles closing brackets so a name fits inside [...], e.g. a]b becomes [a]]b]; null
        /// stays null.
        /// </summary>
        private static string EscapeIdentifier(string value)
        {
            return value?.Replace("]", "]]");
        }

        public DbServerType DataServerType { get; }
        public string CommomDb => "SBO-COMMON";

        public string DbExistsScript(string dbName)
        {
            return string.Format(@"SELECT COUNT(1) FROM sys.databases Where name = '{0}'", EscapeLiteral(dbName));
        }

        public string CreateDb(string dbName)
        {
            // One batch of three statements: create with the fixed collation, switch to simple
            // recovery, then turn on read-committed snapshot, the setting that
            // CheckIfReadCommitedSnapshotEnabled later requires.
            return string.Format(@"
                    CREATE DATABASE [{0}]  COLLATE {1};
                    ALTER DATABASE [{0}] SET RECOVERY SIMPLE WITH NO_WAIT;
                    ALTER DATABASE [{0}] SET READ_COMMITTED_SNAPSHOT ON;", EscapeIdentifier(dbName), DEFAULT_COLLATE);
        }

        public string ReadCommitSnapshotEnabled(string dataBaseName)
        {
            return string.Format(@"SELECT is_read_committed_snapshot_on FROM sys.databases WHERE name= '{0}'", EscapeLiteral(dataBaseName));
        }

        public IDbConnection GetDbConnection(ConnectionParameter param = null)
        {
            IDbConnection retorno = new SqlConnection();
            if (param != null)
                retorno.ConnectionString = GetConnString(param);
            return retorno;
        }

        public string GetConnString(ConnectionParameter param)
        {
            // Hosted connections use CompanyDb as the catalog, with Windows authentication unless
            // TrustedConnection is false. Non-hosted connections always use SQL login with
            // Database as the catalog.
            if (param.IsHostedEnvironment)
            {
                if (param.TrustedConnection == false)
                    return $@"server={param.Server};
                   uid={param.DBUser};
                   pwd={param.DBPassword};
                   MultipleActiveResultSets=true;
                   Initial Catalog={param.CompanyDb};
                   Application Name = {param.ApplicationName};";
                return $@"
                    server={param.Server};
                    Initial Catalog={param.CompanyDb};
                    MultipleActiveResultSets=true;Trusted_Connection=Yes;";
            }
            else
            {
                return $@"server={param.Server};
                   uid={param.DBUser};
                   pwd={param.DBPassword};
                   MultipleActiveResultSets=true;
                   Initial Catalog={param.Database};
                   Application Name={param.ApplicationName};";
            }
        }

        public void SetDefaultDatabase(string dbName)
        {
            Connection.Instance.ConnectionParameter.Database = dbName;
        }

        public void CheckIfReadCommitedSnapshotEnabled(string dbName)
        {
            var selectScalar = ReadCommitSnapshotEnabled(dbName);
            // The query returns the is_read_committed_snapshot_on flag; only 1 passes, and any
            // other value throws.
            var retorno = Connection.Instance.SqlExecuteScalar<int>(selectScalar);
            if (retorno == 1)
                return;

            throw new Exception(string.Format(@"O Banco de Dados está com uma configuração não apropriada, você deve alterar a configuração de transações para READ_COMMIT_SNAPSHOT para maiores informações acesse: {0}.", @"http://docs.vendor.example/GeneralDocs/BancoDados.html#configuracao-do-controle-de-transacoes"));
        }

        public void CreateDbIfDosentExists(string dbName)
        {
            // DbExists runs while the shared parameter points at CommomDb; the target database is
            // set only at the end.
            SetDefaultDatabase(CommomDb);
            if (!DbExists(dbName))
            {
                // The creation script runs inside a TransManager scope. Complete is reached only
                // after SqlServerExecute returns, so an exception leaves the scope uncompleted
                // when it is disposed.
                using (var transManager = TransManager.GetTrans())
                {
                    string query = CreateDb(dbName);
                    Connection.Instance.SqlServerExecute(query);
                    transManager.Complete();
                }
            }
            SetDefaultDatabase(dbName);
        }

        public long GetLastInsertId(string dbName, string tableName,string columnaName)
        {
            // All three arguments are ignored; @@IDENTITY returns the last identity value
            // generated on the connection that runs this query.
            return Connection.Instance.SqlExecuteScalar<long>("Select @@IDENTITY AS 'Identity'");
        }

        public void ChangeDatabaseIfNeeded(IDbConnection dbConnection, ConnectionParameter connectionParameter = null)
        {
            connectionParameter = connectionParameter ?? Connection.Instance.ConnectionParameter;

            // A case-insensitive match skips the switch when the connection is already on the
            // target database.
            if (string.Equals(connectionParameter.Database, dbConnection.Database,
                StringComparison.InvariantCultureIgnoreCase))
                return;

            // ChangeDatabase switches the open connection's catalog in place.
            dbConnection.ChangeDatabase(connectionParameter.Database);
        }

        public bool DbExists(string dbName)
        {
            var script = DbExistsScript(dbName);
            var exists = Connection.Instance.SqlExecuteScalar<int>(script);
            // Any nonzero count means the database exists.
            return exists != 0;
        }

        public string GetAddonTableInSboQuery(string dbName)
        {
            // The three-part name queries sys.tables inside the given database and counts the
            // tables whose names contain Version.
            return $"Select count(1) From [{EscapeIdentifier(dbName)}].sys.tables " + @" where name like '%Version%'";
        }
    }
}
