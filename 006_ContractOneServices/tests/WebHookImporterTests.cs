/*
 * Runs the web-hook import pass against a local relay and the company database. SetUp points the
 * settings at the test hook and runs the pass once to consume leftover messages. Each test then
 * posts messages through the relay, runs the pass, and checks the import rows, their lines and the
 * relay's unread list. TearDown restores the hook setting. It then deletes rows found by this
 * instance's alternate number or by the message ids it sent, from each table and from its Log
 * table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using NUnit.Framework;

namespace ContractOne.Services.Tests
{
    /// <summary>
    /// --c_import_WebHook: the unread messages of the hook named in the general settings, read from the web-hook relay,
    /// become contracts waiting for import; each message is marked read.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class WebHookImporterTests
    {
        private const string Hook = "c1-006-tests";
        /// <summary>
        /// Schema-qualified, quoted names. CleanUp trims the closing quote from these to reach the
        /// matching Log table.
        /// </summary>
        private const string Setting = CompanyDb.Schema + ".\"IV_C1_Setting\"";
        private const string Imports = CompanyDb.Schema + ".\"IV_C1_DocumentImport\"";
        private const string History = CompanyDb.Schema + ".\"IV_C1_IntegrationDataHist\"";
        /// <summary>
        /// Message ids as Send returns them, collected for CleanUp's history delete.
        /// </summary>
        private readonly List<string> _messages = new List<string>();
        /// <summary>
        /// Marks this instance's contract among the import rows: "T006-" followed by the first 8
        /// hex digits of a new Guid.
        /// </summary>
        private readonly string _alternateNumber = "T006-" + Guid.NewGuid().ToString("N").Substring(0, 8);
        private object _hookBefore;

        [SetUp]
        public void NameTheHook()
        {
            // Only the first settings row, ordered by Id, is read, while the update below writes
            // every row. TearDown writes that first value back to each row.
            _hookBefore = CompanyDb.Scalar($"SELECT \"ContractWebHookId\" FROM {Setting} ORDER BY \"Id\" LIMIT 1");
            CompanyDb.Execute($"UPDATE {Setting} SET \"ContractWebHookId\" = $1", Hook);
            // Its errors are not checked.
            Services.RunPass("--c_import_WebHook", "ExecoteImportWebHook"); // messages an earlier run left unread
        }

        [TearDown]
        public void CleanUp()
        {
            CompanyDb.Execute($"UPDATE {Setting} SET \"ContractWebHookId\" = $1", _hookBefore);
            // Import ids of this instance's contract, cast to int for the ANY($1) array parameter.
            var ids = CompanyDb.Rows($"SELECT \"Id\" FROM {Imports} WHERE \"ContractOriginId\" = $1", _alternateNumber).Select(r => (int)r[0]).ToArray();
            // the rows and the framework's add log of each
            foreach (var log in new[] { "", "Log" })
            {
                CompanyDb.Execute($"DELETE FROM {CompanyDb.Schema}.\"IV_C1_DocumentImportLine{log}\" WHERE \"DocumentImportID\" = ANY($1)", ids);
                CompanyDb.Execute($"DELETE FROM {CompanyDb.Schema}.\"IV_C1_DocumentImportRepresentative{log}\" WHERE \"DocumentImportId\" = ANY($1)", ids);
                // Worked case: with log "Log", the name ending in ."IV_C1_DocumentImport" loses
                // its closing quote, the suffix and a new quote are appended, and it becomes
                // ."IV_C1_DocumentImportLog".
                CompanyDb.Execute($"DELETE FROM {Imports.TrimEnd('"')}{log}\" WHERE \"Id\" = ANY($1)", ids);
                // The cast keeps the array as one parameter. A string[] would convert to the
                // params object[] itself and spread into separate values, which the int[] above
                // cannot do.
                CompanyDb.Execute($"DELETE FROM {History.TrimEnd('"')}{log}\" WHERE \"DocRefWebHook\" = ANY($1)", (object)_messages.ToArray());
            }
        }

        /// <summary>Sends a message to the hook through the relay; answers its id as the importer names it (without the time prefix).</summary>
        private string Send(object body)
        {
            // UTF-8 keeps accented text, such as the item name, intact in the JSON body.
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
            {
                // The import test expects this value back in the row's ServiceId.
                client.Headers["serviceId"] = "crm-006";
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                var answer = client.UploadString($"http://127.0.0.1:5083/api/receive/{Hook}/messages", JsonSerializer.Serialize(body));
                // Drops the first 16 characters of the relay's id. An id shorter than 16
                // characters throws.
                var id = JsonDocument.Parse(answer).RootElement.GetProperty("id").GetString().Substring(16);
                _messages.Add(id);
                return id;
            }
        }

        /// <summary>
        /// Cuts the same 16 characters as Send, so the ids of both can be compared directly.
        /// </summary>
        private static List<string> Unread()
        {
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
                return JsonDocument.Parse(client.DownloadString($"http://127.0.0.1:5083/api/receive/{Hook}/messages/nao_lidas"))
                    .RootElement.EnumerateArray().Select(m => m.GetProperty("id").GetString().Substring(16)).ToList();
        }

        [Test]
        public void A_message_becomes_a_contract_waiting_for_import()
        {
            var line = new { itemCode = "A0001", itemName = "Serviço", quantity = 2m, priceUnit = 150.5m, userFields = "{}", apportionments = new object[0], saleRepRanges = new object[0] };
            var contract = new
            {
                companyId = 1, cardCode = "C0001", cardName = "Cliente", groupNum = "-1", alternateNumber = _alternateNumber, currency = "R$",
                dateStart = "2026-01-01T00:00:00", dateConclusion = "2026-12-31T00:00:00", userFields = "{}", lines = new[] { line },
                representatives = new[] { new { cardCode = "C0001", cardName = "Cliente", main = true } }
            };
            var message = Send(new { id = Hook, contracts = new[] { contract } });

            var errors = Services.RunPass("--c_import_WebHook", "ExecoteImportWebHook");

            Assert.That(errors, Is.Empty);
            var imported = CompanyDb.Rows($"SELECT \"Id\", \"CardCode\", \"ServiceId\", \"StatusImportId\", \"IntegrationSource\" FROM {Imports} WHERE \"ContractOriginId\" = $1", _alternateNumber);
            Assert.That(imported, Has.Count.EqualTo(1));
            // Skip(1) leaves out the Id. The values are compared as strings so the column types
            // don't matter.
            Assert.That(imported[0].Skip(1).Select(Convert.ToString), Is.EqualTo(new[] { "C0001", "crm-006", "1", "5" }), "card, sender, waiting for import, from the web hook");
            var lines = CompanyDb.Rows($"SELECT \"ItemCode\", \"Quantity\", \"PriceUnit\" FROM {CompanyDb.Schema}.\"IV_C1_DocumentImportLine\" WHERE \"DocumentImportID\" = $1", imported[0][0]);
            // Expects a single line, with quantity and price converted to decimal for an exact
            // match.
            Assert.That(lines.Select(l => (Convert.ToString(l[0]), Convert.ToDecimal(l[1]), Convert.ToDecimal(l[2]))), Is.EqualTo(new[] { ("A0001", 2m, 150.5m) }));
            Assert.That(Unread(), Does.Not.Contain(message), "marked read");
        }

        [Test]
        public void A_message_without_contracts_is_recorded_as_not_read_through_and_not_fetched_again()
        {
            var message = Send(new { id = Hook, contracts = new object[0] });

            // Only the first run's errors are checked. The second run must not record the message
            // again, which the single history row counted below shows.
            var errors = Services.RunPass("--c_import_WebHook", "ExecoteImportWebHook");
            Services.RunPass("--c_import_WebHook", "ExecoteImportWebHook");

            Assert.That(errors, Is.Empty);
            Assert.That(CompanyDb.Scalar($"SELECT count(*) FROM {History} WHERE \"DocRefWebHook\" = $1", message), Is.EqualTo(1));
            Assert.That(Unread(), Does.Not.Contain(message));
        }
    }
}
