using System;
using System.Collections.Concurrent;
using System.Data.Common;
using System.Reflection;

namespace Obberel.DI.SqlDialects
{
    /// <summary>
    /// netstandard2.0 has no System.Data.Common.DbProviderFactories, so the dialects look provider
    /// factories up here: a registered one, or the provider's own assembly loaded by its name (an
    /// invariant name "A.B.C" means assembly A.B.C with the factory type A.B.C.*Factory holding a
    /// static Instance).
    /// </summary>
    public static class DbProviderFactories
    {
        private static readonly ConcurrentDictionary<string, DbProviderFactory> Factories =
            new ConcurrentDictionary<string, DbProviderFactory>(StringComparer.OrdinalIgnoreCase);

        public static void RegisterFactory(string providerInvariantName, DbProviderFactory factory)
        {
            Factories[providerInvariantName] = factory;
        }

        public static DbProviderFactory GetFactory(string providerInvariantName)
        {
            return Factories.GetOrAdd(providerInvariantName, LoadFactory);
        }

        private static DbProviderFactory LoadFactory(string providerInvariantName)
        {
            var assembly = Assembly.Load(new AssemblyName(providerInvariantName));
            foreach (var type in assembly.GetExportedTypes())
            {
                if (!typeof(DbProviderFactory).IsAssignableFrom(type) || type.IsAbstract)
                    continue;
                var instance = type.GetField("Instance", BindingFlags.Public | BindingFlags.Static);
                if (instance != null)
                    return (DbProviderFactory)instance.GetValue(null);
            }

            throw new ArgumentException($"Provider [{providerInvariantName}] não encontrado.");
        }
    }

    /// <summary>
    /// Picks the dialect of the connected engine and the SQL generator that writes for it.
    /// </summary>
    public static class SqlDialectFactory
    {
        public static ISqlDialect GetDialect(DbServerType dbServerType)
        {
            if (dbServerType == DbServerType.Hana)
                return new SqlDialectHana();
            return new SqlDialectSqlServer(dbServerType);
        }

        public static ISqlDialect Dialect => GetDialect(Connection.Instance.ConnectionParameter.DbServerType);

        public static SqlGenerator Generator => new SqlGenerator(Dialect.DataServerType);
    }
}
