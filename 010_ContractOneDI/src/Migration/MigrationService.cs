/*
 * Brings the database schema up to the latest FluentMigrator migration. The database comes from
 * the injected connection string. RunMigration builds a fresh, private service provider on each
 * call. That provider picks the HANA or SQL Server 2008 processor from the shared Connection
 * singleton, registers VersionTable as the version-tracking metadata, and scans VersionTable's
 * assembly for migrations. It then resolves the runner inside a scope and calls MigrateUp.
 * VersionTable gives the tracking table's names.
 */
#pragma warning disable FMIG003, FMIG014, FMIG019, FMIG002
using ContractOne.Common;
using Microsoft.Extensions.DependencyInjection;
using Obberel.DI;
using FluentMigrator.Runner;
using Microsoft.Extensions.Logging;
using System;
using ContractOne.Domain.ApplicationContext;
using VersionTableInfoAttribute = FluentMigrator.Runner.VersionTableInfo.VersionTableMetaDataAttribute;

namespace ContractOne.DI.Migration
{
    public class MigrationService : IMigrationService
    {
        private readonly IDbConnectionString _dbConnectionString;

        public MigrationService(IDbConnectionString dbConnectionString)
        {
            _dbConnectionString = dbConnectionString;
        }

        private IServiceProvider CreateServices(string connStr)
        {
            return new ServiceCollection()
                .AddFluentMigratorCore()
                .ConfigureRunner(builder => AddServer(builder)
                    .WithVersionTable(new VersionTable())
                    .WithGlobalConnectionString(connStr)
                    .ScanIn(typeof(VersionTable).Assembly).For.Migrations())
                .AddLogging(l => l.AddFluentMigratorConsole())
                .BuildServiceProvider();
        }

        /// <summary>
        /// Connection.Instance.IsHana is read each time services are built, so it must already be
        /// set before RunMigration is called.
        /// </summary>
        private IMigrationRunnerBuilder AddServer(IMigrationRunnerBuilder builder)
        {
            return Connection.Instance.IsHana ?
                 builder.AddHana() : builder.AddSqlServer2008();
        }

        private static void UpdateDatabase(IServiceProvider serviceProvider)
        {
            var runner = serviceProvider.GetRequiredService<IMigrationRunner>();

            runner.MigrateUp();
        }

        public void RunMigration()
        {
            // ConnectionStringAddon becomes the global connection string for every migration the
            // runner finds.
            var services = CreateServices(_dbConnectionString.ConnectionStringAddon);
            // BuildServiceProvider returns a disposable provider. The cast lets this using dispose
            // the root container. Using declarations dispose in reverse order, so the scope is
            // disposed first and the root afterwards.
            using var rootServices = services as IDisposable;

            using var scope = services.CreateScope();
            UpdateDatabase(scope.ServiceProvider);
        }
    }

    [VersionTableInfoAttribute]
    public class VersionTable : FluentMigrator.Runner.VersionTableInfo.IVersionTableMetaData
    {
        public object ApplicationContext { get; set; }
        public bool OwnsSchema { get; set; }
        public string SchemaName => "";
        /// <summary>
        /// The table and index names go through Prefix.DefaultTableName, while the column names
        /// stay fixed. An empty SchemaName leaves the table without an explicit schema.
        /// </summary>
        public string TableName => Prefix.DefaultTableName("Version");
        public string ColumnName => "Version";
        public string DescriptionColumnName => "Description";
        public string UniqueIndexName => Prefix.DefaultTableName("IdxVersion");
        public string AppliedOnColumnName => "AppliedOn";
        public bool CreateWithPrimaryKey { get; set; }
    }
}
