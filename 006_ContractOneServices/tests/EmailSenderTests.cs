/*
 * Points the settings' SMTP fields at a local server on port 2525, then creates a company and a
 * contract for partner C0001. Each test adds its own custom-query e-mail templates and runs the
 * send pass. The pass is checked through the .eml files in the mail folder and through the
 * send-history rows. Sent() keeps only messages written since SetUp that contain the contract's
 * alternate number, so files from other runs are ignored. TearDown deletes those files, the
 * history, the templates, the contract and the company, then writes back the seven saved setting
 * columns.
 */
using System;
using System.IO;
using System.Linq;
using ContractOne.DI.Security;
using NUnit.Framework;

namespace ContractOne.Services.Tests
{
    /// <summary>
    /// --c_send_email: the active e-mail templates are sent through the company's SMTP setting (here the SMTP stand-in,
    /// which keeps each message as an .eml) to the addresses they name, and each sending is kept in the send history.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class EmailSenderTests
    {
        private const string Setting = CompanyDb.Schema + ".\"IV_C1_Setting\"";
        /// <summary>
        /// One column list is used to read, set and restore, so the values given with it must
        /// follow this order.
        /// </summary>
        private const string SettingColumns = "\"EmailSmtp\", \"EmailPort\", \"Email\", \"EmailPassword\", \"EmailSsl\", \"AuthType\", \"EmailCopy\"";
        private readonly string _alternateNumber = "T006-" + Guid.NewGuid().ToString("N").Substring(0, 8);
        private object[] _settingBefore;
        private int _company, _contract;
        /// <summary>
        /// Starts empty so TearDown's deletes match nothing when a test made no template; Template
        /// appends each new id.
        /// </summary>
        private int[] _templates = new int[0];
        /// <summary>
        /// UTC, to compare with File.GetLastWriteTimeUtc in Sent.
        /// </summary>
        private DateTime _started;

        [SetUp]
        public void SetTheSmtpServerAndAContract()
        {
            _started = DateTime.UtcNow;
            // Indexing [0] throws if the settings table has no row.
            _settingBefore = CompanyDb.Rows($"SELECT {SettingColumns} FROM {Setting} ORDER BY \"Id\" LIMIT 1")[0];
            // as the e-mail settings screen stores them (the password encrypted by the add-on's own helper)
            CompanyDb.Execute($"UPDATE {Setting} SET ({SettingColumns}) = ($1, $2, $3, $4, $5, $6, $7)",
                "127.0.0.1", 2525, "contratos@example.com", CryptoHelper.EncryptString("senha"), 0, 0, null);
            // The insert supplies the Id as the current maximum plus one.
            _company = (int)CompanyDb.Scalar($"INSERT INTO {CompanyDb.Schema}.\"IV_C1_CompanySource\" (\"Id\", \"CompanyName\") SELECT coalesce(max(\"Id\"), 0) + 1, 'Empresa 006' FROM {CompanyDb.Schema}.\"IV_C1_CompanySource\" RETURNING \"Id\"");
            // the partner C0001 of the database stand-in has the address alfa@example.com
            _contract = (int)CompanyDb.Scalar($"INSERT INTO {CompanyDb.Schema}.\"IV_C1_Contract\" (\"AlternateNumber\", \"ContractStatusId\", \"CompanyId\", \"CardCode\", \"CardName\", \"DateStart\", \"DateEnd\") " +
                                              "VALUES ($1, 1, $2, 'C0001', 'Cliente', $3, $4) RETURNING \"Id\"", _alternateNumber, _company, new DateTime(2026, 1, 1), new DateTime(2026, 12, 31));
        }

        [TearDown]
        public void CleanUp()
        {
            var s = _settingBefore;
            // The seven saved values go back in column order.
            CompanyDb.Execute($"UPDATE {Setting} SET ({SettingColumns}) = ($1, $2, $3, $4, $5, $6, $7)", s[0], s[1], s[2], s[3], s[4], s[5], s[6]);
            // History rows are deleted before the templates they name.
            CompanyDb.DeleteWithLog("IV_C1_EmailManagerSendHist", "EmailManagerId", _templates);
            CompanyDb.DeleteWithLog("IV_C1_EmailManager", "Id", _templates);
            CompanyDb.DeleteWithLog("IV_C1_Contract", "Id", new[] { _contract });
            CompanyDb.DeleteWithLog("IV_C1_CompanySource", "Id", new[] { _company });
            // Sent() filters by this test's start time and alternate number, so only this test's
            // messages are deleted.
            foreach (var mail in Sent()) File.Delete(mail);
        }

        /// <summary>An active template of the custom kind (its script answers the contracts to alert), sent to the contract's partner.</summary>
        private int Template(string description, string script)
        {
            // The subject carries the alternate number, which is how Sent() finds the message.
            // Sending to the business partner is the only recipient flag set, and the script goes
            // into CustomQuery.
            var id = (int)CompanyDb.Scalar($"INSERT INTO {CompanyDb.Schema}.\"IV_C1_EmailManager\" (\"Description\", \"CreateDate\", \"AlertDateBaseType\", \"DaysToAlert\", \"Inactive\", " +
                "\"CustomSubject\", \"CustomMessage\", \"SendEmailToCreatorUser\", \"SendEmailToApprovalUser\", \"SendEmailToBusinessPartner\", \"SendEmailToContactPerson\", \"Recurrent\", \"CustomQuery\") " +
                "VALUES ($1, now(), 7, 0, 0, $2, 'Aviso do contrato', 0, 0, 1, 0, 0, $3) RETURNING \"Id\"", description, "Contrato " + _alternateNumber, script);
            // Concat builds a new array, so every template made is listed for TearDown.
            _templates = _templates.Concat(new[] { id }).ToArray();
            return id;
        }

        /// <summary>The messages the SMTP stand-in kept since the test began that name the test's contract.</summary>
        private string[] Sent()
        {
            var folder = Path.Combine(OutsideServers.DataFolder, "mail");
            // Files stamped up to one second before _started still count, so a coarse file
            // timestamp does not drop a message.
            return Directory.Exists(folder)
                ? Directory.GetFiles(folder, "*.eml").Where(f => File.GetLastWriteTimeUtc(f) >= _started.AddSeconds(-1) && File.ReadAllText(f).Contains(_alternateNumber)).ToArray()
                : new string[0];
        }

        /// <summary>
        /// A null Message reads as an empty string, so a sending without error compares equal to
        /// "".
        /// </summary>
        private object[][] History(int template) => CompanyDb.Rows(
            $"SELECT \"Email\", \"ContractId\", coalesce(\"Message\", '') FROM {CompanyDb.Schema}.\"IV_C1_EmailManagerSendHist\" WHERE \"EmailManagerId\" = $1", template).ToArray();

        [Test]
        public void A_pass_sends_the_template_to_the_partner_and_keeps_it_in_the_history()
        {
            // The script answers a ContractId column naming only this test's contract.
            var template = Template("Contratos 006", $"SELECT \"Id\" AS \"ContractId\" FROM \"IV_C1_Contract\" WHERE \"Id\" = {_contract}");

            var errors = Services.RunPass("--c_send_email", "ExecutarEnvioDeEmails");

            Assert.That(errors, Is.Empty);
            var sent = Sent();
            Assert.That(sent, Has.Length.EqualTo(1), "one message kept by the SMTP stand-in");
            // The envelope recipient and the From line check that the message went to the
            // partner's address from the configured sender.
            Assert.That(File.ReadAllText(sent[0]), Does.Contain("X-Envelope-To: <alfa@example.com>").And.Contain("From: contratos@example.com"));
            Assert.That(File.ReadAllText(sent[0]), Does.Contain("C0001 - Cliente").And.Contain("Empresa 006").And.Contain("Aviso do contrato"), "the template's body filled in");
            Assert.That(History(template), Is.EqualTo(new[] { new object[] { "alfa@example.com", _contract, "" } }), "sent, with no error");
        }

        [Test]
        public void A_template_whose_script_fails_is_recorded_and_the_others_are_still_sent()
        {
            // The failing template is made first, so the second one shows that the pass keeps
            // sending after a script error.
            var broken = Template("Contratos 006 (script com erro)", "SELECT \"Id\" AS \"ContractId\" FROM \"IV_C1_TabelaQueNaoExiste\"");
            var template = Template("Contratos 006", $"SELECT \"Id\" AS \"ContractId\" FROM \"IV_C1_Contract\" WHERE \"Id\" = {_contract}");

            Services.RunPass("--c_send_email", "ExecutarEnvioDeEmails");

            var failed = History(broken);
            Assert.That(failed, Has.Length.EqualTo(1));
            // A ContractId of 0 shows the failure was recorded without a contract.
            Assert.That(failed[0][1], Is.EqualTo(0), "no contract");
            Assert.That(failed[0][2], Is.Not.Empty, "the script's error");
            Assert.That(History(template).Select(h => h[0]), Is.EqualTo(new[] { "alfa@example.com" }));
            // Only the working template produced a message.
            Assert.That(Sent(), Has.Length.EqualTo(1));
        }
    }
}
