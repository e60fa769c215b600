/*
 * Builds a FluentMigrator runner on the B1Connection connection string and uses it to apply every
 * pending migration, roll all of them back, or tell whether the newest known migration is still
 * unapplied. Every public call builds a fresh runner through GetMigrationRunner. It picks the HANA
 * or SQL Server 2008 processor from TiposDeConexaoComBancoDeDados and scans the assembly holding
 * VersionTable for migrations.
 */
using System.Reflection;
using System.Configuration;
using FluentMigrator;
using FluentMigrator.Runner;
using FluentMigrator.Runner.Announcers;
using FluentMigrator.Runner.Initialization;
using FluentMigrator.Runner.Processors;
using FluentMigrator.Infrastructure;
using System.Linq;
using System.Data.Common;
using System;
using Microsoft.Extensions.DependencyInjection;

namespace ContractOne.DI.Migration.SBO
{
    public class MigrationRunnerSbo : IMigrationRunnerSbo
    {
        private readonly TiposDeConexaoComBancoDeDados _tiposDeConexaoComBancoDeDados;

        public MigrationRunnerSbo()
        {
            this._tiposDeConexaoComBancoDeDados = new TiposDeConexaoComBancoDeDados();
        }
        public void MigrateUpAll()
        {
            var migrationRunner = this.GetMigrationRunner();
            // Applies all migrations newer than the version recorded in the version table.
            migrationRunner.MigrateUp();
        }
        public void MigrateDownAll()
        {
            var migrationRunner = this.GetMigrationRunner();
            // Rolls back to version 0, undoing every applied migration.
            migrationRunner.MigrateDown(0);
        }
        /// <summary>
        /// True when the highest loaded migration version differs from the latest applied one;
        /// Last() throws if the assembly holds no migrations.
        /// </summary>
        public bool TherIsMigrationWithoutRun()
        {
            var migrationRunner = this.GetMigrationRunner();

            var migrations = migrationRunner.MigrationLoader.LoadMigrations();

            // Version info must be loaded before VersionInfo.Latest() can be read.
            migrationRunner.VersionLoader.LoadVersionInfo();

            return migrations.Last().Key != migrationRunner.VersionLoader.VersionInfo.Latest();
        }

        private MigrationRunner GetMigrationRunner()
        {           

            var announcer = new ConsoleAnnouncer();

            var assembly = Assembly.GetAssembly(typeof(VersionTable));

            var context = new RunnerContext(announcer);

            var connectionString = ConfigurationManager.ConnectionStrings["B1Connection"].ConnectionString;

            // Only Timeout is used below, as a 60-second command timeout.
            var options = new MigrationOptions { PreviewOnly = false, Timeout = 60 };

            // The same runner MigrationService builds, on the B1Connection string and the engine its
            // provider names.
            var services = new ServiceCollection()
                .AddFluentMigratorCore()
                .ConfigureRunner(builder => (_tiposDeConexaoComBancoDeDados.IsHana() ? builder.AddHana() : builder.AddSqlServer2008())
                    .WithVersionTable(new VersionTable())
                    .WithGlobalConnectionString(connectionString)
                    .WithGlobalCommandTimeout(TimeSpan.FromSeconds(options.Timeout))
                    .ScanIn(assembly).For.Migrations())
                .BuildServiceProvider();

            // The cast relies on the registered IMigrationRunner being the concrete
            // MigrationRunner.
            return (MigrationRunner)services.GetRequiredService<IMigrationRunner>();
        }

        public class MigrationOptions : IMigrationProcessorOptions
        {

            public bool PreviewOnly { get; set; }

            public int Timeout { get; set; }
            public string ProviderSwitches { get; private set; }
            /// <summary>
            /// The interface expects a nullable timeout, so the int property is exposed through
            /// this explicit member.
            /// </summary>
            int? IMigrationProcessorOptions.Timeout => Timeout;
        }
    }
}
