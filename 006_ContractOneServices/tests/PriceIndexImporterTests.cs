/*
 * Reads the IPCA values served by the local price-index server on port 5081 and deletes the stored
 * quotations for those months. It runs the price-index pass twice, then checks that each served
 * month is stored exactly once with the served value. It also checks that each of six index
 * symbols has a single index row. The second pass shows that months already stored are not added
 * again.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text.Json;
using NUnit.Framework;

namespace ContractOne.Services.Tests
{
    /// <summary>--c_import_ind_precos_f: the indexes the price-index service serves are stored in the company database.</summary>
    [TestFixture, NonParallelizable]
    public class PriceIndexImporterTests
    {
        private const string Quotations = CompanyDb.Schema + ".\"IV_C1_FinancialIndexQuotation\"";
        private const string Indexes = CompanyDb.Schema + ".\"IV_C1_FinancialIndex\"";

        /// <summary>The IPCA values (series 433) the stand-in serves, by month.</summary>
        private static Dictionary<DateTime, decimal> ServedIpca()
        {
            // The service answers a JSON array of objects holding "data" as dd/MM/yyyy and "valor"
            // as a number; ToDictionary throws on a repeated date.
            using (var client = new WebClient())
            {
                var json = client.DownloadString("http://127.0.0.1:5081/dados/serie/bcdata.sgs.433/dados?formato=json");
                return JsonSerializer.Deserialize<List<Dictionary<string, JsonElement>>>(json).ToDictionary(
                    v => DateTime.ParseExact(v["data"].GetString(), "dd/MM/yyyy", CultureInfo.InvariantCulture), v => v["valor"].GetDecimal());
            }
        }

        /// <summary>
        /// The join on the index Id keeps only quotations of the index whose symbol is IPCA.
        /// </summary>
        private static List<object[]> StoredIpca() => CompanyDb.Rows(
            $"SELECT q.\"DateQotation\", q.\"AmountIndex\", q.\"ID\" FROM {Quotations} q JOIN {Indexes} i ON i.\"ID\" = q.\"FinancialIndex\" WHERE i.\"Symbol\" = 'IPCA'");

        [Test]
        public void A_pass_stores_each_served_value_once_with_its_decimals()
        {
            // The served months are read first, so the DELETE removes only those.
            var served = ServedIpca();
            // the months the stand-in serves are taken away first (an earlier pass stored them): the pass stores them again
            CompanyDb.Execute($"DELETE FROM {Quotations} WHERE \"FinancialIndex\" IN (SELECT \"ID\" FROM {Indexes} WHERE \"Symbol\" = 'IPCA') AND \"DateQotation\" = ANY($1)", served.Keys.ToArray());

            // Only the first pass's errors are asserted.
            var errors = Services.RunPass("--c_import_ind_precos_f", "ExecutarImportacaoDeIndiceDePrecos");
            Services.RunPass("--c_import_ind_precos_f", "ExecutarImportacaoDeIndiceDePrecos");

            // Stored months the server does not serve are left out of the comparison.
            var stored = StoredIpca().Where(r => served.ContainsKey((DateTime)r[0])).ToList();
            // the framework's add log of the quotations stored again
            CompanyDb.Execute($"DELETE FROM {Quotations.TrimEnd('"')}Log\" WHERE \"ID\" = ANY($1)", stored.Select(r => (int)r[2]).ToArray());
            Assert.That(errors, Is.Empty);
            // EquivalentTo ignores order but counts repeats, so a month stored by both passes
            // fails the check.
            Assert.That(stored.Select(r => ((DateTime)r[0], Convert.ToDecimal(r[1]))),
                Is.EquivalentTo(served.Select(s => (s.Key, s.Value))), "each month once, with the value served");
            // Each symbol must appear once, so a pass that creates an index again is caught.
            foreach (var symbol in new[] { "IPCA", "IGP-M", "INPC", "IGP-DI", "INCC", "INCC-M" })
                Assert.That(CompanyDb.Scalar($"SELECT count(*) FROM {Indexes} WHERE \"Symbol\" = $1", symbol), Is.EqualTo(1), symbol);
        }
    }
}
