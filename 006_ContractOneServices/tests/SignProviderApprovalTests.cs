/*
 * Runs the signature approval pass end to end against a running signing service and the company
 * database. SetUp uploads SentForSigning to the service, which answers with a signing key and a
 * document key. It then seeds a provider, an active contract, a document, an archive holding
 * Draft, a sent attachment, and an integrator row that links the attachment to those keys. Each
 * test posts the signers' outcome to the service, runs the pass and reads back the attachment's
 * status and archived file. TearDown deletes the rows children first and removes the files the
 * service kept.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using NUnit.Framework;

namespace ContractOne.Services.Tests
{
    /// <summary>
    /// --c_sign_provider_approval: a contract's generated attachment sent to PlugSign (InventSign) for signing is stored
    /// as the signed file once the e-signature service reports it signed.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class SignProviderApprovalTests
    {
        /// <summary>
        /// The two contents differ so the assertions can tell whether the archive still holds the
        /// draft or holds the file the service handed back.
        /// </summary>
        private static readonly byte[] Draft = Encoding.UTF8.GetBytes("minuta do contrato");
        private static readonly byte[] SentForSigning = Encoding.UTF8.GetBytes("contrato enviado para assinatura");
        /// <summary>
        /// One value per fixture instance. It is the Authorization header of every call the test
        /// makes to the service, and it is also stored in the provider's PrivateKeyRsa column.
        /// </summary>
        private readonly string _token = "t006-" + Guid.NewGuid().ToString("N");
        /// <summary>
        /// Ids of the seeded rows, set in SetUp and read by TearDown and Attachment.
        /// </summary>
        private int _provider, _contract, _document, _archive, _attach;
        /// <summary>
        /// Taken from the upload answer. They fill the integrator row, the outcome URL and the
        /// names of the files TearDown removes.
        /// </summary>
        private string _signingKey, _documentKey;

        [SetUp]
        public void SendAnAttachmentForSigning()
        {
            using (var client = Client())
            using (var form = new MultipartFormDataContent())
            {
                // names quoted, as the service's clients send them
                form.Add(new StringContent("Contrato 006"), "\"name\"");
                form.Add(new StringContent("alfa@example.com"), "\"email[0]\"");
                form.Add(new ByteArrayContent(SentForSigning), "\"file\"", "\"contrato.pdf\"");
                // Blocks on each task. The keys sit under the answer's "data" object, and a
                // missing property throws, so SetUp fails before any row is seeded.
                var answer = JsonDocument.Parse(client.PostAsync("files/upload/requests", form).Result.Content.ReadAsStringAsync().Result).RootElement.GetProperty("data");
                _signingKey = answer.GetProperty("signing_key").GetString();
                _documentKey = answer.GetProperty("document").GetString();
            }
            var s = CompanyDb.Schema;
            _provider = Insert($"INSERT INTO {s}.\"IV_C1_SignProvider\" (\"Name\", \"ProviderType\", \"PrivateKeyRsa\") VALUES ('PlugSign 006', 2, $1) RETURNING \"Id\"", _token);
            // an active contract (the status the service's query of sent attachments asks for)
            _contract = Insert($"INSERT INTO {s}.\"IV_C1_Contract\" (\"AlternateNumber\", \"ContractStatusId\", \"CardCode\", \"CardName\") VALUES ('T006-SIGN', 4, 'C0001', 'Cliente') RETURNING \"Id\"");
            _document = Insert($"INSERT INTO {s}.\"IV_C1_ContractDocument\" (\"ContractId\", \"Description\") VALUES ($1, 'Contrato assinado') RETURNING \"Id\"", _contract);
            _archive = Insert($"INSERT INTO {s}.\"IV_C1_Archive\" (\"FileName\", \"FileDate\", \"FileType\", \"File\", \"DirectoryName\") VALUES ('contrato.pdf', now(), 'pdf', $1, 'contratos') RETURNING \"Id\"", Draft);
            // sent (2), generated from a draft document (2)
            _attach = Insert($"INSERT INTO {s}.\"IV_C1_ContractDocumentAttach\" (\"ContractDocumentId\", \"ExtensionFile\", \"FileName\", \"ArchiveId\", \"Status\", \"Source\", \"SignProviderId\", \"SignProviderName\") " +
                             "VALUES ($1, 'pdf', 'contrato.pdf', $2, 2, 2, $3, 'PlugSign 006') RETURNING \"Id\"", _document, _archive, _provider);
            // Stores the signing key as DocumentIntegrationId together with the document key,
            // linking the seeded attachment to the request the service holds. The returned id is
            // discarded.
            Insert($"INSERT INTO {s}.\"IV_C1_ContractDocumentAttachIntegrator\" (\"DocumentIntegrationId\", \"ContractDocumentAttachId\", \"DateAdd\", \"DocumentKey\") VALUES ($1, $2, now(), $3) RETURNING \"Id\"",
                _signingKey, _attach, _documentKey);
        }

        [TearDown]
        public void CleanUp()
        {
            // Rows that point at the attachment go first, then the attachment, its archive and the
            // parents, in reverse order of how the inserts refer to each other.
            CompanyDb.DeleteWithLog("IV_C1_ContractDocumentAttachIntegrator", "ContractDocumentAttachId", new[] { _attach });
            CompanyDb.DeleteWithLog("IV_C1_ContractDocumentAttachFileHist", "ContractDocumentAttachId", new[] { _attach });
            CompanyDb.DeleteWithLog("IV_C1_ContractDocumentAttachHist", "ContractDocumentAttachId", new[] { _attach });
            CompanyDb.DeleteWithLog("IV_C1_ContractDocumentAttach", "Id", new[] { _attach });
            CompanyDb.DeleteWithLog("IV_C1_Archive", "Id", new[] { _archive });
            CompanyDb.DeleteWithLog("IV_C1_ContractDocument", "Id", new[] { _document });
            CompanyDb.DeleteWithLog("IV_C1_Contract", "Id", new[] { _contract });
            CompanyDb.DeleteWithLog("IV_C1_SignProvider", "Id", new[] { _provider });
            var kept = Path.Combine(OutsideServers.DataFolder, "sign");
            // Only files that exist are deleted, so a run in which the service kept nothing still
            // tears down without error.
            foreach (var file in new[] { _signingKey + ".json", _documentKey + ".bin" }.Select(f => Path.Combine(kept, f)).Where(File.Exists))
                File.Delete(file);
        }

        /// <summary>
        /// The query must return a single value castable to int, which is why every insert ends
        /// with RETURNING "Id".
        /// </summary>
        private static int Insert(string sql, params object[] values) => (int)CompanyDb.Scalar(sql, values);

        private HttpClient Client()
        {
            // The trailing slash keeps "api" in relative paths: "files/upload/requests" resolves
            // under /api/, whereas without the slash the "api" segment would be replaced.
            var client = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:5082/api/") };
            // The raw token is the whole header value, with no scheme in front of it.
            client.DefaultRequestHeaders.TryAddWithoutValidation("Authorization", _token);
            return client;
        }

        /// <summary>What the signers do on the service's site.</summary>
        private void Signers(string outcome)
        {
            // EnsureSuccessStatusCode stops the test before the pass runs if the service rejects
            // the outcome.
            using (var client = Client())
                client.PostAsync($"requests/{_signingKey}/{outcome}", new StringContent("")).Result.EnsureSuccessStatusCode();
        }

        private object[] Attachment() => CompanyDb.Rows(
            $"SELECT a.\"Status\", f.\"File\" FROM {CompanyDb.Schema}.\"IV_C1_ContractDocumentAttach\" a JOIN {CompanyDb.Schema}.\"IV_C1_Archive\" f ON f.\"Id\" = a.\"ArchiveId\" WHERE a.\"Id\" = $1", _attach)[0];

        [Test]
        public void A_signed_attachment_is_stored_as_the_signed_file_and_the_draft_kept_in_its_history()
        {
            Signers("Signed");

            var errors = Services.RunPass("--c_sign_provider_approval", "ExecuteSignProviderApproval");

            Assert.That(errors, Is.Empty);
            var attachment = Attachment();
            // The attachment moves from the 2 seeded in SetUp to 3 once the service reports it
            // signed.
            Assert.That(attachment[0], Is.EqualTo(3), "signed");
            Assert.That(attachment[1], Is.EqualTo(SentForSigning), "the file the service hands back");
            // Exactly one history row is expected, and it holds the Draft that the signed file
            // replaced.
            Assert.That(CompanyDb.Rows($"SELECT \"File\" FROM {CompanyDb.Schema}.\"IV_C1_ContractDocumentAttachFileHist\" WHERE \"ContractDocumentAttachId\" = $1", _attach)
                .Select(r => r[0]), Is.EqualTo(new[] { Draft }));
        }

        [Test]
        public void A_declined_attachment_stays_sent_with_its_file()
        {
            Signers("Declined");

            var errors = Services.RunPass("--c_sign_provider_approval", "ExecuteSignProviderApproval");

            Assert.That(errors, Is.Empty);
            // Both values are unchanged: status 2 and the Draft seeded in SetUp.
            Assert.That(Attachment(), Is.EqualTo(new object[] { 2, Draft }));
        }
    }
}
