/*
 * Tests the contract import end to end. Each test posts contracts as JSON to the web-hook relay on
 * port 5083 and runs the web-hook pass, which turns them into documents waiting for import. It
 * then runs the contract-import pass and reads the import rows, reasons and contracts straight
 * from the database. SetUp points the settings' web-hook id at this fixture's hook and creates a
 * company, a customer-contract classification and an item. TearDown restores the id and deletes
 * everything keyed by the two alternate numbers, children before the rows they name.
 */
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using NUnit.Framework;

namespace ContractOne.Services.Tests
{
    /// <summary>
    /// --c_import_contracts: the documents waiting for import (here received by the web-hook importer) become contracts;
    /// a document that fails the import's checks is marked failed with its reason, and the others are still imported.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class ContractImporterTests
    {
        /// <summary>
        /// One value serves as the settings' web-hook id, the URL path segment and the message id,
        /// so the web-hook pass picks up only this fixture's messages.
        /// </summary>
        private const string Hook = "c1-006-contracts";
        private const string Imports = CompanyDb.Schema + ".\"IV_C1_DocumentImport\"";
        /// <summary>
        /// A prefix plus the first eight hex digits of a new GUID, such as T006-3f9a1c2b; the
        /// import row is found again by this value in ContractOriginId.
        /// </summary>
        private readonly string _good = "T006-" + Guid.NewGuid().ToString("N").Substring(0, 8);
        private readonly string _bad = "T006-" + Guid.NewGuid().ToString("N").Substring(0, 8);
        /// <summary>
        /// Kept as read, including a database null, and written back in TearDown.
        /// </summary>
        private object _hookBefore;
        private int _company, _classification;

        [SetUp]
        public void ACompanyAClassificationAndAnItemForCustomerContracts()
        {
            // Only the first settings row by Id is saved, while the UPDATE below has no WHERE and
            // sets every row.
            _hookBefore = CompanyDb.Scalar($"SELECT \"ContractWebHookId\" FROM {CompanyDb.Schema}.\"IV_C1_Setting\" ORDER BY \"Id\" LIMIT 1");
            CompanyDb.Execute($"UPDATE {CompanyDb.Schema}.\"IV_C1_Setting\" SET \"ContractWebHookId\" = $1", Hook);
            // The insert supplies the Id itself, as the current maximum plus one (1 on an empty
            // table); the returned Id is the companyId the posted contracts carry.
            _company = (int)CompanyDb.Scalar($"INSERT INTO {CompanyDb.Schema}.\"IV_C1_CompanySource\" (\"Id\", \"CompanyName\") SELECT coalesce(max(\"Id\"), 0) + 1, 'Empresa 006' FROM {CompanyDb.Schema}.\"IV_C1_CompanySource\" RETURNING \"Id\"");
            // a classification of customer contracts (type 2)
            _classification = (int)CompanyDb.Scalar($"INSERT INTO {CompanyDb.Schema}.\"IV_C1_Classification\" (\"Name\", \"TypeId\") VALUES ('Contratos 006', 2) RETURNING \"Id\"");
            // a service item whose unit is typed on the document (no ERP unit group), as the web hook gives it
            CompanyDb.Execute($"INSERT INTO {CompanyDb.Schema}.\"OITM\" (\"ItemCode\", \"ItemName\", \"UgpEntry\", \"InvntItem\", \"SellItem\") VALUES ('SRV006', 'Manutenção 006', -1, 'N', 'Y')");
        }

        [TearDown]
        public void CleanUp()
        {
            // Both numbers are cleaned in every test; ANY over an array simply matches nothing for
            // a number that was not used.
            var alternates = new[] { _good, _bad };
            CompanyDb.Execute($"UPDATE {CompanyDb.Schema}.\"IV_C1_Setting\" SET \"ContractWebHookId\" = $1", _hookBefore);
            // DeleteContracts removes rows naming the contracts' installments, lines and the
            // contracts, before the contracts themselves.
            CompanyDb.DeleteContracts(CompanyDb.Rows($"SELECT \"Id\" FROM {CompanyDb.Schema}.\"IV_C1_Contract\" WHERE \"AlternateNumber\" = ANY($1)", (object)alternates).Select(r => (int)r[0]).ToArray());
            var imports = CompanyDb.Rows($"SELECT \"Id\" FROM {Imports} WHERE \"ContractOriginId\" = ANY($1)", (object)alternates).Select(r => (int)r[0]).ToArray();
            // Lines and reasons, keyed by the import Id, go before the import rows; DeleteWithLog
            // also clears each table's Log twin when it exists.
            CompanyDb.DeleteWithLog("IV_C1_DocumentImportLine", "DocumentImportID", imports);
            CompanyDb.DeleteWithLog("IV_C1_DocumentImportReason", "DocumentImportId", imports);
            CompanyDb.DeleteWithLog("IV_C1_DocumentImport", "Id", imports);
            // The classification and company are deleted only after the contracts and imports that
            // refer to them.
            CompanyDb.DeleteWithLog("IV_C1_Classification", "Id", new[] { _classification });
            CompanyDb.DeleteWithLog("IV_C1_CompanySource", "Id", new[] { _company });
            CompanyDb.Execute($"DELETE FROM {CompanyDb.Schema}.\"OITM\" WHERE \"ItemCode\" = 'SRV006'");
        }

        /// <summary>The web-hook importer receives the contracts (as documents waiting for import).</summary>
        private void Receive(params object[] contracts)
        {
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                // The body is an object holding the hook id and the contracts array; UTF-8 keeps
                // accented item names intact.
                client.UploadString($"http://127.0.0.1:5083/api/receive/{Hook}/messages", JsonSerializer.Serialize(new { id = Hook, contracts }));
            }
            // The web-hook pass must log no error, or there would be no waiting document for the
            // import pass to read.
            Assert.That(Services.RunPass("--c_import_WebHook", "ExecoteImportWebHook"), Is.Empty);
        }

        /// <summary>A customer contract of one monthly measured service line.</summary>
        private object Contract(string alternateNumber, string cardCode) => new
        {
            companyId = _company, cardCode, cardName = "Cliente", groupNum = "-1", alternateNumber, currency = "R$",
            contractTypeId = 2, classificationId = _classification,
            dateStart = "2026-01-01T00:00:00", dateConclusion = "2026-12-31T00:00:00", userFields = "{}",
            lines = new[] { new { itemCode = "SRV006", itemName = "Manutenção", quantity = 1m, priceUnit = 1000m, billingType = 1, recurrenceType = 1, measurementById = 1,
                installmentsTotal = 12, dueDateBase = "2026-01-10T00:00:00", birthdayDate = "2026-12-10T00:00:00", usageId = 9, measureUnitId = "h", userFields = "{}",
                apportionments = new object[0], saleRepRanges = new object[0] } },
            representatives = new object[0]
        };

        /// <summary>Status (1 waiting, 2 imported, 3 failed), the contract made and the reasons of the document received with the alternate number.</summary>
        private (int status, int contract, string[] reasons) Import(string alternateNumber)
        {
            // Single throws unless exactly one import row has the alternate number; coalesce makes
            // a missing DocEntry read as 0, which means no contract.
            var row = CompanyDb.Rows($"SELECT \"Id\", \"StatusImportId\", coalesce(\"DocEntry\", 0) FROM {Imports} WHERE \"ContractOriginId\" = $1", alternateNumber).Single();
            var reasons = CompanyDb.Rows($"SELECT \"Message\" FROM {CompanyDb.Schema}.\"IV_C1_DocumentImportReason\" WHERE \"DocumentImportId\" = $1", row[0]);
            return ((int)row[1], (int)row[2], reasons.Select(r => (string)r[0]).ToArray());
        }

        [Test]
        public void A_received_contract_becomes_a_contract()
        {
            Receive(Contract(_good, "C0001"));

            // RunPass answers the messages logged at Error or above during the pass.
            var errors = Services.RunPass("--c_import_contracts", "ExecutarImportacaoDeContratos");

            Assert.That(errors, Is.Empty);
            var import = Import(_good);
            // The import's reasons become the assertion message, so a failed import shows why.
            Assert.That(import.status, Is.EqualTo(2), string.Join(" / ", import.reasons));
            var contract = CompanyDb.Rows($"SELECT \"AlternateNumber\", \"CardCode\", \"CompanyId\", \"ClassificationId\" FROM {CompanyDb.Schema}.\"IV_C1_Contract\" WHERE \"Id\" = $1", import.contract);
            // Values are compared in the SELECT's order: alternate number, partner, company,
            // classification.
            Assert.That(contract.Single(), Is.EqualTo(new object[] { _good, "C0001", _company, _classification }));
            var lines = CompanyDb.Rows($"SELECT \"ItemCode\", \"Quantity\", \"PriceUnit\" FROM {CompanyDb.Schema}.\"IV_C1_ContractLine\" WHERE \"ContractId\" = $1", import.contract);
            // Convert.ToDecimal makes whatever numeric type the reader returns comparable with the
            // decimal literals 1 and 1000.
            Assert.That(lines.Select(l => ((string)l[0], Convert.ToDecimal(l[1]), Convert.ToDecimal(l[2]))), Is.EqualTo(new[] { ("SRV006", 1m, 1000m) }));
        }

        [Test]
        public void A_document_of_an_unknown_partner_fails_with_its_reason_and_the_others_are_imported()
        {
            // The failing document is received first, so the good one proves the import continues
            // after a failure.
            Receive(Contract(_bad, "C9999"), Contract(_good, "C0001"));

            // The logged errors are not asserted here.
            Services.RunPass("--c_import_contracts", "ExecutarImportacaoDeContratos");

            var bad = Import(_bad);
            // Status 3 is failed, and the DocEntry coalesced to 0 shows no contract was made.
            Assert.That((bad.status, bad.contract), Is.EqualTo((3, 0)), "failed, no contract");
            // Exactly one reason, and it names the CardCode field of the unknown partner C9999.
            Assert.That(bad.reasons, Has.Length.EqualTo(1).And.Some.Contains("CardCode"));
            Assert.That(CompanyDb.Scalar($"SELECT count(*) FROM {CompanyDb.Schema}.\"IV_C1_Contract\" WHERE \"AlternateNumber\" = $1", _bad), Is.EqualTo(0));
            Assert.That(Import(_good).status, Is.EqualTo(2));
        }
    }
}
