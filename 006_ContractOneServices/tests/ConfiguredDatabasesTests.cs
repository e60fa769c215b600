/*
 * Checks that the connection setup keeps going after one configured company database fails. It
 * swaps the non-public configured-database value, through reflection, for a serialized list of an
 * unknown database followed by the test database. It then invokes the program's setup and counts
 * the logged connection errors. The finally block writes back the saved value and detaches the
 * appender, so later fixtures see the usual configuration and logging.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ContractOne.Services.Configuration;
using log4net.Appender;
using log4net.Repository.Hierarchy;
using NUnit.Framework;

namespace ContractOne.Services.Tests
{
    /// <summary>
    /// The connection test of the configured company databases (the hosted environment, as App.config sets it): a database
    /// that cannot be reached does not keep the next one from connecting.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class ConfiguredDatabasesTests
    {
        /// <summary>
        /// The property is static and non-public, so it is read and written by reflection with a
        /// null target; it holds the serialized list as a string.
        /// </summary>
        private static readonly PropertyInfo Configured = typeof(ServiceConfig).GetProperty("BancoDeDadosConfigurados", BindingFlags.NonPublic | BindingFlags.Static);

        [Test]
        public void AMissingDatabaseFailsAloneAndTheNextOneConnects()
        {
            // Saved so the finally block can put the configuration back even when the assertion
            // fails.
            var before = (string)Configured.GetValue(null);
            var logged = new MemoryAppender();
            var hierarchy = (Hierarchy)log4net.LogManager.GetRepository();
            // An appender on the root collects events from every logger of the default repository,
            // including the program's own.
            hierarchy.Root.AddAppender(logged);
            hierarchy.Configured = true;
            try
            {
                // The unreachable entry comes first, so the test database after it only connects
                // if the failure does not stop the loop.
                Configured.SetValue(null, new List<BancoDeDadosSap> { new BancoDeDadosSap { BancoDeDados = "SBO_T006_MISSING" }, new BancoDeDadosSap { BancoDeDados = "SBO_TEST_DEMO" } }.SerializeBase64());
                typeof(ServiceConfig).Assembly.GetType("ContractOne.Services.Program", true).GetMethod("SetSetupConnectionAndConncted")
                    .Invoke(null, new object[] { "ContractOne [Teste]", false, "" });
                // Exactly one error: zero would mean the missing database went unnoticed, and two
                // would mean the test database failed as well.
                Assert.That(logged.GetEvents().Count(e => e.RenderedMessage == "Erro iniciando conexão com DBContractOne"), Is.EqualTo(1));
            }
            finally
            {
                Configured.SetValue(null, before);
                hierarchy.Root.RemoveAppender(logged);
            }
        }
    }
}
