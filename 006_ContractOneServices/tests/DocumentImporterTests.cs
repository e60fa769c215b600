/*
 * Builds one open sales quotation and its single line directly in the ERP tables, with the
 * settings' automatic-contract flag on. It then runs the document-import pass and checks what
 * reaches the import tables. One test runs the pass twice to show the copy is made once. One
 * zeroes the line's contracted quantity and looks for the refusal reason in the integration
 * history, and one turns the flag off first. TearDown restores the flag and deletes the imports,
 * the history, the company, the line and the quotation, in that order.
 */
using System;
using System.Linq;
using NUnit.Framework;

namespace ContractOne.Services.Tests
{
    /// <summary>
    /// --c_import_docs: open ERP marketing documents marked for a contract (origin id, credit approved, no contract yet)
    /// are copied into documents waiting for import, once, when the general settings ask for contracts from them.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class DocumentImporterTests
    {
        /// <summary>
        /// Schema and quoted table name joined at compile time, such as
        /// "SBO_TEST_DEMO"."IV_C1_Setting".
        /// </summary>
        private const string Setting = CompanyDb.Schema + ".\"IV_C1_Setting\"";
        private const string Imports = CompanyDb.Schema + ".\"IV_C1_DocumentImport\"";
        private readonly string _alternateNumber = "T006-" + Guid.NewGuid().ToString("N").Substring(0, 8);
        private object _settingBefore;
        private int _quotation, _company;

        [SetUp]
        public void ASalesQuotationMarkedForAContract()
        {
            // Only the first settings row by Id is saved; the UPDATE below and the restore in
            // TearDown set every row.
            _settingBefore = CompanyDb.Scalar($"SELECT \"CreateContractAutomatic\" FROM {Setting} ORDER BY \"Id\" LIMIT 1");
            CompanyDb.Execute($"UPDATE {Setting} SET \"CreateContractAutomatic\" = 1");
            var s = CompanyDb.Schema;
            // the company of the quotation's branch (1)
            _company = (int)CompanyDb.Scalar($"INSERT INTO {s}.\"IV_C1_CompanySource\" (\"Id\", \"CompanyName\", \"BusinessPlaceId\") SELECT coalesce(max(\"Id\"), 0) + 1, 'Empresa 006', 1 FROM {s}.\"IV_C1_CompanySource\" RETURNING \"Id\"");
            // DocEntry and DocNum are both the current maximum plus one. The row is open, not
            // cancelled and credit-approved, and it carries the alternate number as its contract
            // origin id. BPLId 1 matches the company's BusinessPlaceId, and $1 fills both DocDate
            // and TaxDate.
            _quotation = (int)CompanyDb.Scalar($"INSERT INTO {s}.\"OQUT\" (\"DocEntry\", \"DocNum\", \"ObjType\", \"DocType\", \"CANCELED\", \"DocStatus\", \"DocDate\", \"DocDueDate\", \"TaxDate\", " +
                "\"CardCode\", \"CardName\", \"DocCur\", \"DocTotal\", \"GroupNum\", \"BPLId\", \"U_CreditAnalysisIsOK\", \"U_ContractOriginId\") " +
                $"SELECT coalesce(max(\"DocEntry\"), 0) + 1, coalesce(max(\"DocEntry\"), 0) + 1, '23', 'I', 'N', 'O', $1, $2, $1, 'C0001', 'Loja Alfa Ltda', 'R$', 1000, -1, 1, 'Y', $3 FROM {s}.\"OQUT\" RETURNING \"DocEntry\"",
                new DateTime(2026, 1, 1), new DateTime(2026, 12, 31), _alternateNumber);
            // U_QtdHired 1 is the line's contracted quantity; the refusal test sets it to 0.
            CompanyDb.Execute($"INSERT INTO {s}.\"QUT1\" (\"DocEntry\", \"LineNum\", \"VisOrder\", \"ObjType\", \"LineStatus\", \"ItemCode\", \"Dscription\", \"Quantity\", \"OpenQty\", \"Price\", \"PriceBefDi\", " +
                "\"LineTotal\", \"Currency\", \"Usage\", \"UomCode\", \"unitMsr\", \"U_QtdHired\") VALUES ($1, 0, 0, '23', 'O', 'SRV001', 'Servico de manutencao', 1, 1, 1000, 1000, 1000, 'R$', 9, 'h', 'h', 1)", _quotation);
        }

        [TearDown]
        public void CleanUp()
        {
            CompanyDb.Execute($"UPDATE {Setting} SET \"CreateContractAutomatic\" = $1", _settingBefore);
            // Import rows are found by the alternate number the quotation carried.
            var imports = CompanyDb.Rows($"SELECT \"Id\" FROM {Imports} WHERE \"ContractOriginId\" = $1", _alternateNumber).Select(r => (int)r[0]).ToArray();
            CompanyDb.DeleteWithLog("IV_C1_DocumentImportLine", "DocumentImportID", imports);
            CompanyDb.DeleteWithLog("IV_C1_DocumentImport", "Id", imports);
            // The suffix "" or "Log" selects the history table or its Log twin, so both lose the
            // rows of this quotation.
            foreach (var log in new[] { "", "Log" }) // a failed read of the quotation (sales quotation: source 1)
                CompanyDb.Execute($"DELETE FROM {CompanyDb.Schema}.\"IV_C1_IntegrationDataHist{log}\" WHERE \"DocRef\" = $1 AND \"IntegrationSource\" = 1", _quotation);
            CompanyDb.DeleteWithLog("IV_C1_CompanySource", "Id", new[] { _company });
            // The line is deleted before its quotation header.
            CompanyDb.Execute($"DELETE FROM {CompanyDb.Schema}.\"QUT1\" WHERE \"DocEntry\" = $1", _quotation);
            CompanyDb.Execute($"DELETE FROM {CompanyDb.Schema}.\"OQUT\" WHERE \"DocEntry\" = $1", _quotation);
        }

        [Test]
        public void A_marked_sales_quotation_becomes_a_document_waiting_for_import_once()
        {
            // Only the first pass's errors are checked; the second pass is there to show no second
            // copy is made.
            var errors = Services.RunPass("--c_import_docs", "ExecutarImportacaoDeDocumentosDoSAP");
            Services.RunPass("--c_import_docs", "ExecutarImportacaoDeDocumentosDoSAP");

            Assert.That(errors, Is.Empty);
            var imported = CompanyDb.Rows($"SELECT \"Id\", \"DocRef\", \"StatusImportId\", \"IntegrationSource\", \"CardCode\" FROM {Imports} WHERE \"ContractOriginId\" = $1", _alternateNumber);
            Assert.That(imported, Has.Count.EqualTo(1), "imported once");
            // Skip(1) drops the import Id, and the rest are turned into strings so numbers and
            // text compare alike: the quotation's DocEntry, status 1 (waiting), source 1 (sales
            // quotation) and the partner.
            Assert.That(imported[0].Skip(1).Select(Convert.ToString), Is.EqualTo(new[] { _quotation.ToString(), "1", "1", "C0001" }), "the quotation, waiting, from a sales quotation");
            var lines = CompanyDb.Rows($"SELECT \"ItemCode\", \"Quantity\", \"PriceUnit\" FROM {CompanyDb.Schema}.\"IV_C1_DocumentImportLine\" WHERE \"DocumentImportID\" = $1", imported[0][0]);
            Assert.That(lines.Select(l => ((string)l[0], Convert.ToDecimal(l[1]), Convert.ToDecimal(l[2]))), Is.EqualTo(new[] { ("SRV001", 1m, 1000m) }));
        }

        [Test]
        public void A_sales_line_with_no_contracted_quantity_is_refused_with_its_reason()
        {
            // A contracted quantity of 0 on the only line is what makes the quotation refused.
            CompanyDb.Execute($"UPDATE {CompanyDb.Schema}.\"QUT1\" SET \"U_QtdHired\" = 0 WHERE \"DocEntry\" = $1", _quotation);

            Services.RunPass("--c_import_docs", "ExecutarImportacaoDeDocumentosDoSAP");

            Assert.That(CompanyDb.Scalar($"SELECT count(*) FROM {Imports} WHERE \"ContractOriginId\" = $1", _alternateNumber), Is.EqualTo(0));
            // Reason and Comment are joined with nulls read as empty, so the field marker is found
            // in either column.
            var reasons = CompanyDb.Rows($"SELECT coalesce(\"Reason\", '') || coalesce(\"Comment\", '') FROM {CompanyDb.Schema}.\"IV_C1_IntegrationDataHist\" WHERE \"DocRef\" = $1 AND \"IntegrationSource\" = 1", _quotation);
            Assert.That(reasons.Select(r => (string)r[0]), Has.Some.Contains("[Quantidade Contratada]"));
        }

        [Test]
        public void Nothing_is_copied_while_the_settings_do_not_ask_for_contracts_from_documents()
        {
            // Every settings row is switched off; TearDown writes back the saved value.
            CompanyDb.Execute($"UPDATE {Setting} SET \"CreateContractAutomatic\" = 0");

            Services.RunPass("--c_import_docs", "ExecutarImportacaoDeDocumentosDoSAP");

            Assert.That(CompanyDb.Scalar($"SELECT count(*) FROM {Imports} WHERE \"ContractOriginId\" = $1", _alternateNumber), Is.EqualTo(0));
        }
    }
}
