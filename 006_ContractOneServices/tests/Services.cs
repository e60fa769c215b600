using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using ContractOne.Services.Servicos;
using log4net.Appender;
using log4net.Core;
using log4net.Repository.Hierarchy;
using Npgsql;
using NUnit.Framework;
using Obberel.DI;

namespace ContractOne.Services.Tests
{
    /// <summary>
    /// Starts stubs/ServiceServers (price indexes :5081, PlugSign :5082, web-hook relay :5083, SMTP :2525) when its ports are
    /// not open yet, and stops it at the end when it started it.
    /// </summary>
    [SetUpFixture]
    public class OutsideServers
    {
        private static readonly int[] Ports = { 5081, 5082, 5083, 2525 };
        private Process _servers;

        public static string RepoRoot
        {
            get
            {
                var dir = new DirectoryInfo(TestContext.CurrentContext.TestDirectory);
                while (dir != null && !File.Exists(Path.Combine(dir.FullName, "ContractOne.slnx"))) dir = dir.Parent;
                return dir?.FullName ?? throw new DirectoryNotFoundException("ContractOne.slnx not found above the tests");
            }
        }

        /// <summary>The stand-ins' data folder (mail, web-hook messages) when they run from their build folder.</summary>
        public static string DataFolder => Path.Combine(RepoRoot, "stubs/ServiceServers/bin/Debug/net10.0/data");

        [OneTimeSetUp]
        public void Start()
        {
            // as the README starts the services: 007 reads the e-signature service's address from it
            if (Environment.GetEnvironmentVariable("PLUGSIGN_BASEURL") == null)
                Environment.SetEnvironmentVariable("PLUGSIGN_BASEURL", "http://127.0.0.1:5082/api/");
            if (Ports.All(Open)) return;
            var dll = Path.Combine(RepoRoot, "stubs/ServiceServers/bin/Debug/net10.0/ServiceServers.dll");
            _servers = Process.Start(new ProcessStartInfo("dotnet", $"\"{dll}\"")
            { UseShellExecute = false, RedirectStandardOutput = true, WorkingDirectory = Path.GetDirectoryName(dll) });
            for (var i = 0; i < 100 && !Ports.All(Open); i++) Thread.Sleep(200);
            Assert.That(Ports.All(Open), "stubs/ServiceServers did not open its ports");
        }

        [OneTimeTearDown]
        public void Stop()
        {
            if (_servers == null || _servers.HasExited) return;
            _servers.Kill();
            _servers.WaitForExit(5000);
        }

        private static bool Open(int port)
        {
            try { using (new TcpClient("127.0.0.1", port)) return true; }
            catch (SocketException) { return false; }
        }
    }

    /// <summary>
    /// Runs one pass of a service as its switch runs it: the service class that Program.ExecuteService creates, and
    /// its pass handed to the loop's step for each configured company database (ProcessoDoServico), with the
    /// connection the loop sets up. Errors the services log are collected.
    /// </summary>
    internal static class Services
    {
        private static readonly MemoryAppender Logged = new MemoryAppender();

        static Services()
        {
            var hierarchy = (Hierarchy)log4net.LogManager.GetRepository();
            hierarchy.Root.AddAppender(Logged);
            hierarchy.Configured = true;
        }

        private static readonly Type Program = typeof(ProcessoDoServico).Assembly.GetType("ContractOne.Services.Program", true);

        /// <summary>Creates the service named by the switch and runs its pass once for each configured company; answers the errors logged (or those of the least level given and above).</summary>
        public static List<string> RunPass(string command, string passMethod, Level least = null)
        {
            var services = (List<DefinicaoDeServico>)Program.GetField("ListaDeServicos", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var definition = services.Single(d => d.Commando == command);
            var service = Activator.CreateInstance(definition.ClasseDoServico, true);
            var pass = (Action<ConnectionParameter>)Delegate.CreateDelegate(typeof(Action<ConnectionParameter>), service, passMethod);
            Logged.Clear();
            typeof(ProcessoDoServico).GetMethod("ExecutarInfitamenteParaCadaEmpresa", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { definition.NomeDoServico, pass });
            return Logged.GetEvents().Where(e => e.Level >= (least ?? Level.Error))
                .Select(e => e.RenderedMessage + (e.ExceptionObject != null ? " " + e.ExceptionObject : "")).ToList();
        }
    }

    /// <summary>The company database stand-in, read and cleaned directly.</summary>
    internal static class CompanyDb
    {
        public const string Schema = "\"SBO_TEST_DEMO\"";

        // as the HANA client stand-in sets it: Npgsql reads it once, and the services' connections share it
        static CompanyDb() => AppContext.SetSwitch("Npgsql.EnableLegacyTimestampBehavior", true);

        private static NpgsqlConnection Open()
        {
            var connection = new NpgsqlConnection("Host=127.0.0.1;Port=5432;Username=SYSTEM;Password=Manager1;Database=SYSTEM");
            connection.Open();
            return connection;
        }

        public static List<object[]> Rows(string sql, params object[] values)
        {
            using (var connection = Open())
            using (var command = Command(connection, sql, values))
            using (var reader = command.ExecuteReader())
            {
                var rows = new List<object[]>();
                while (reader.Read())
                {
                    var row = new object[reader.FieldCount];
                    reader.GetValues(row);
                    rows.Add(row);
                }
                return rows;
            }
        }

        public static object Scalar(string sql, params object[] values)
        {
            using (var connection = Open())
            using (var command = Command(connection, sql, values))
                return command.ExecuteScalar();
        }

        public static int Execute(string sql, params object[] values)
        {
            using (var connection = Open())
            using (var command = Command(connection, sql, values))
                return command.ExecuteNonQuery();
        }

        /// <summary>Deletes the rows of the table whose column holds one of the values, and the framework's add log of them.</summary>
        public static void DeleteWithLog(string table, string column, Array values)
        {
            foreach (var name in new[] { table, table + "Log" })
                if (Scalar("SELECT to_regclass($1)::text", $"{Schema}.\"{name}\"") is string)
                    Execute($"DELETE FROM {Schema}.\"{name}\" WHERE \"{column}\" = ANY($1)", values);
        }

        /// <summary>Deletes contracts and every row (and add log) that names them, their lines or their instalments.</summary>
        public static void DeleteContracts(int[] ids)
        {
            var lines = Rows($"SELECT \"Id\" FROM {Schema}.\"IV_C1_ContractLine\" WHERE \"ContractId\" = ANY($1)", ids).Select(r => (int)r[0]).ToArray();
            var installments = Rows($"SELECT \"Id\" FROM {Schema}.\"IV_C1_Installment\" WHERE \"ContractId\" = ANY($1)", ids).Select(r => (int)r[0]).ToArray();
            foreach (var (column, values) in new[] { ("InstallmentId", installments), ("ContractLineId", lines), ("ContractId", ids) })
                foreach (var table in Rows("SELECT table_name FROM information_schema.columns WHERE table_schema = 'SBO_TEST_DEMO' AND column_name = $1 AND data_type = 'integer'", column))
                    Execute($"DELETE FROM {Schema}.\"{table[0]}\" WHERE \"{column}\" = ANY($1)", values);
            DeleteWithLog("IV_C1_Contract", "Id", ids);
        }

        private static NpgsqlCommand Command(NpgsqlConnection connection, string sql, object[] values)
        {
            var command = new NpgsqlCommand(sql, connection);
            foreach (var value in values) command.Parameters.Add(new NpgsqlParameter { Value = value ?? DBNull.Value });
            return command;
        }
    }
}
