/*
 * Creates connections per company database and caches one DataOptions per database name in a
 * concurrent dictionary, so each name's connection string and provider are resolved once. Each
 * entry takes the injected connection settings with CompanyDb set to that name. The IsHana flag of
 * those settings picks either the native SAP HANA provider or the SQL Server 2008 provider. Every
 * call to NewConnection returns a new DataConnection built on the cached options.
 */
using System;
using System.Collections.Concurrent;
using ContractOne.Domain.ApplicationContext;
using MeldeVel.Infra.Tipos.Extensoes;
using LinqToDB;
using LinqToDB.Data;

namespace ContractOne.Infra.Linq2Db.Databases
{
    public class DataConnectionFactory : IDataConnectionFactory
    {
        private readonly IDbConnectionString _dbConnectionString;
        private readonly ConcurrentDictionary<string, DataOptions> _dataOptionsCache;
        private const string KeyWithoutDatabase = "noDatabase";

        public DataConnectionFactory(IDbConnectionString dbConnectionString)
        {
            _dbConnectionString = dbConnectionString ?? throw new ArgumentNullException(nameof(dbConnectionString));
            _dataOptionsCache = new ConcurrentDictionary<string, DataOptions>();
        }

        public DataConnection NewConnection(string database)
        {
            var dataOptions = GetOrCreateDataOptions(database);
            return new DataConnection(dataOptions, _dbConnectionString);
        }

        private DataOptions GetOrCreateDataOptions(string dbName)
        {
            var key = GetDictionaryKey(dbName);

            // If two threads miss at once the factory may run twice, but the dictionary keeps a
            // single value for the key.
            return _dataOptionsCache.GetOrAdd(key, _ =>
            {
                var connString = GetDbConnectionStringBy(dbName);
                var builder = new ConnectionOptions(ConnectionString: connString.ConnectionString, ProviderName: GetProviderName(connString));
                return new DataOptions(builder);
            });
        }

        private IDbConnectionString GetDbConnectionStringBy(string dbName)
        {
            var copy = _dbConnectionString.Copy2();
            copy.CompanyDb = dbName;
            return copy;
        }

        private static string GetDictionaryKey(string bancoDeDados)
        {
            // Null, empty and whitespace names all share one entry; that entry still gets the
            // first blank name seen as its CompanyDb.
            return string.IsNullOrWhiteSpace(bancoDeDados) ? KeyWithoutDatabase : bancoDeDados;
        }

        private static string GetProviderName(IDbConnectionString connectionString)
        {
            return connectionString.IsHana ? "SapHana.Native" : "SqlServer.2008";
        }
    }
}
