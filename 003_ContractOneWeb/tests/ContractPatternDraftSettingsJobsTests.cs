/*
 * Drives the web API's contract, instalment release, approval pattern, draft document and settings
 * endpoints through one RegisteredWebApi started for the whole fixture. Contracts are posted as
 * multipart forms built by ContractForm, then found again by listing api/contract and matching a
 * random alternate number, because the post's own answer is not read for the id. Approval patterns
 * are built, added and looked up through Pattern, AddPattern and PatternId, and EffectiveDay keeps
 * the tests' effective days apart. Each test's finally block removes what it created: through the
 * API where an endpoint exists, by SQL otherwise, and child rows before their parents.
 */
using System.Net;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;
using ContractOne.Domain;
using ContractOne.Domain.Security;
using ContractOne.Shared.Web;
using ContractOne.Shared.Web.Admin.Models;
using ContractOne.Shared.Web.Admin.Repositories;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using NUnit.Framework;
using static ContractOne.Web.Tests.RegisteredWebApi;

namespace ContractOne.Web.Tests;

// The web API's jobs behind login, started as WebApiTests starts it, with a token carrying
// the claims TokenHelper puts in one (the login itself ends at the licence refusal). Each test adds its own rows through
// the API and removes them; what the API can't remove is removed from the database.
public class ContractPatternDraftSettingsJobsTests
{
    /// <summary>
    /// The fixture's API host is created in OneTimeSetUp, disposed in OneTimeTearDown and shared by
    /// every test, so the tests are not independent of one another's leftovers.
    /// </summary>
    private RegisteredWebApi _api;
    private const string ServiceName = "web-tests-jobs";

    [OneTimeSetUp]
    public void Start() => _api = new RegisteredWebApi(ServiceName, Company);

    [OneTimeTearDown]
    public void Stop() => _api.Dispose();

    /// <summary>
    /// Each test asks for its own authorized client rather than sharing one field.
    /// </summary>
    private HttpClient Client() => _api.AuthorizedClient();

    // a customer contract of two lines (the first in two instalments), as the contract screen posts it
    private static MultipartFormDataContent ContractForm(int classificationId, string alternateNumber)
    {
        // The header fields are keyed by property name, and the line fields by Lines[i].Property,
        // which is the naming the contract action's form binding reads.
        var fields = new Dictionary<string, string>
        {
            ["CardCode"] = "C0001", ["CardName"] = "Loja Alfa Ltda", ["ClassificationId"] = classificationId.ToString(), ["ContractTypeId"] = "2",
            ["Currency"] = "R$", ["GroupNum"] = "1", ["AlternateNumber"] = alternateNumber, ["DateStart"] = "2026-12-01", ["DateEnd"] = "2027-11-30",
            ["DateConclusion"] = "2027-11-30", ["DateAdd"] = "2026-12-15",
        };
        // Both lines are 2 units at 100 each, a total of 200, with a full quantity and value
        // balance. The first line has BillingType 2 and the second BillingType 1.
        for (int i = 0; i < 2; i++)
        {
            string line = $"Lines[{i}].";
            foreach (var (key, value) in new[] { ("ItemCode", i == 0 ? "SRV001" : "SRV002"), ("MeasurementById", "3"), ("MeasureUnitId", "UN"),
                         ("Quantity", "2"), ("PriceUnit", "100"), ("LineTotal", "200"), ("QuantityBalance", "2"), ("LineTotalBalance", "200"),
                         ("BillingType", i == 0 ? "2" : "1"), ("InstallmentsTotal", "2"), ("DueDateBase", "2026-12-10"), ("UsageId", "1") })
                fields[line + key] = value;
        }
        // Instalments are posted only for Lines[0]: two instalments of 100 each, which add up to
        // that line's 200. The month text is built as "0" followed by i + 1, so it stays valid
        // only while fewer than ten instalments are posted.
        for (int i = 0; i < 2; i++)
            foreach (var (key, value) in new[] { ("Sequence", (i + 1).ToString()), ("ItemCode", "SRV001"), ("CardCode", "C0001"), ("DocTotal", "100"),
                         ("DueDate", $"2027-0{i + 1}-20"), ("DateBilling", $"2027-0{i + 1}-15"), ("BillingTypeId", "2"), ("InstallmentStatusId", "1") })
                fields[$"Lines[0].Installments[{i}].{key}"] = value;
        // Each field becomes its own string part named by its key, so the multipart body binds the
        // same way a form post does.
        var form = new MultipartFormDataContent();
        foreach (var (key, value) in fields)
            form.Add(new StringContent(value), key);
        return form;
    }

    [Test]
    public async Task Contract_IsCreatedWithItsLinesAndKeyedInstalments_AndARefusedOneLeavesNoRow()
    {
        HttpClient client = Client();
        // The classification's id comes back wrapped in the answer's Data property, which is the
        // shape of the Response wrapper.
        int classificationId = (await Json(await client.PostAsJsonAsync("api/classifications",
            new { Name = "web-tests " + Guid.NewGuid().ToString("N")[..8], TypeId = 1 }))).GetProperty("Data").GetInt32();
        // The random suffix makes the alternate number unique, so the lookup by number finds only
        // this run's contract.
        string number = "WT-" + Guid.NewGuid().ToString("N")[..8];
        int contractId = 0;
        try
        {
            await Json(await client.PostAsync("api/contract", ContractForm(classificationId, number)));
            // Single fails the test if the post created no contract or created more than one with
            // this number.
            contractId = (await Json(await client.GetAsync("api/contract"))).EnumerateArray()
                .Single(c => c.GetProperty("AlternateNumber").GetString() == number).GetProperty("Id").GetInt32();
            JsonElement contract = await Json(await client.GetAsync($"api/contract/{contractId}"));
            Assert.That(contract.GetProperty("Lines").EnumerateArray().Select(l => l.GetProperty("ItemCode").GetString()),
                Is.EquivalentTo(new[] { "SRV001", "SRV002" }));
            // Two open instalments are expected, the two posted under the first line. The second
            // line was posted with none.
            Assert.That((await Json(await client.GetAsync($"api/Installment/openInstallmentsByContractId/{contractId}"))).GetArrayLength(),
                Is.EqualTo(2));

            // refused at its last step (a file of a refused kind: a program, or markup the web root would serve): the header
            // and lines stored before go back
            foreach (string file in new[] { "refused.exe", "refused.html" })
            {
                // The refused posts use their own number, so the count below sees only what they
                // might have left behind.
                string refused = number + "-R";
                MultipartFormDataContent form = ContractForm(classificationId, refused);
                // The one-byte file's content does not matter; only its name's extension decides
                // the refusal.
                form.Add(new ByteArrayContent(new byte[] { 1 }), "FilesCollection", file);
                // A 500 answer and no contract under the refused number show that the header and
                // lines written before the file step were undone.
                Assert.That((await client.PostAsync("api/contract", form)).StatusCode, Is.EqualTo(HttpStatusCode.InternalServerError), file);
                Assert.That((await Json(await client.GetAsync("api/contract"))).EnumerateArray()
                    .Count(c => c.GetProperty("AlternateNumber").GetString() == refused), Is.Zero, file);
            }
        }
        finally
        {
            // contractId stays 0 when the contract was never found, so the SQL cleanup is skipped.
            // The classification is still removed through the API either way.
            if (contractId != 0)
                Sql($"DELETE FROM \"IV_C1_Installment\" WHERE \"ContractId\" = {contractId}; " +
                    $"DELETE FROM \"IV_C1_ContractLineBalance\" WHERE \"ContractLineId\" IN (SELECT \"Id\" FROM \"IV_C1_ContractLine\" WHERE \"ContractId\" = {contractId}); DELETE FROM \"IV_C1_ContractHist\" WHERE \"ContractId\" = {contractId}; " +
                    $"DELETE FROM \"IV_C1_ContractLine\" WHERE \"ContractId\" = {contractId}; DELETE FROM \"IV_C1_Contract\" WHERE \"Id\" = {contractId}");
            await client.DeleteAsync($"api/classifications/{classificationId}");
        }
    }

    // the contract's attachment keeps the file sent with it, which a date additive's approval writes back with the
    // contract's documents (an archive without it failed the additive on a null stream); an image is kept as a text file is
    [TestCase("txt")]
    [TestCase("png")]
    public async Task AContractsAttachment_KeepsItsFileInItsArchive(string extension)
    {
        HttpClient client = Client();
        int classificationId = (await Json(await client.PostAsJsonAsync("api/classifications",
            new { Name = "web-tests " + Guid.NewGuid().ToString("N")[..8], TypeId = 1 }))).GetProperty("Data").GetInt32();
        // The file name is unique per run so the wwwroot cleanup deletes only this test's file.
        string number = "WT-" + Guid.NewGuid().ToString("N")[..8], fileName = $"web-tests-{Guid.NewGuid():N}.{extension}";
        int contractId = 0;
        try
        {
            MultipartFormDataContent form = ContractForm(classificationId, number);
            // The attachment's FileName matches the name of the FilesCollection part, and that
            // match is what ties the posted bytes to Documents[0].Attachments[0].
            form.Add(new StringContent("Contrato assinado"), "Documents[0].Description");
            form.Add(new StringContent(fileName), "Documents[0].Attachments[0].FileName");
            form.Add(new ByteArrayContent(new byte[] { 65, 66, 67 }), "FilesCollection", fileName);
            await Json(await client.PostAsync("api/contract", form));
            contractId = (await Json(await client.GetAsync("api/contract"))).EnumerateArray()
                .Single(c => c.GetProperty("AlternateNumber").GetString() == number).GetProperty("Id").GetInt32();
            // The archive id is read back from the stored contract, so the check reaches the
            // archive row the add actually wrote.
            int archiveId = (await Json(await client.GetAsync($"api/contract/{contractId}")))
                .GetProperty("Documents")[0].GetProperty("Attachments")[0].GetProperty("ArchiveId").GetInt32();
            JsonElement archive = await Json(await client.GetAsync($"api/DocumentAttachments/GetDocumentAttachment/{archiveId}"));
            // The archive's File is returned as base64, and it must decode to the three bytes sent
            // with the contract.
            Assert.That(archive.GetProperty("File").GetBytesFromBase64(), Is.EqualTo(new byte[] { 65, 66, 67 }));
        }
        finally
        {
            // The archive rows are found through the attachment join, so they have to be deleted
            // before the attachment and document rows that join relies on.
            if (contractId != 0)
                Sql($"DELETE FROM \"IV_C1_Archive\" WHERE \"Id\" IN (SELECT A.\"ArchiveId\" FROM \"IV_C1_ContractDocumentAttach\" A JOIN \"IV_C1_ContractDocument\" D ON D.\"Id\" = A.\"ContractDocumentId\" WHERE D.\"ContractId\" = {contractId}); " +
                    $"DELETE FROM \"IV_C1_ContractDocumentAttach\" WHERE \"ContractDocumentId\" IN (SELECT \"Id\" FROM \"IV_C1_ContractDocument\" WHERE \"ContractId\" = {contractId}); " +
                    $"DELETE FROM \"IV_C1_ContractDocument\" WHERE \"ContractId\" = {contractId}; DELETE FROM \"IV_C1_Installment\" WHERE \"ContractId\" = {contractId}; " +
                    $"DELETE FROM \"IV_C1_ContractLineBalance\" WHERE \"ContractLineId\" IN (SELECT \"Id\" FROM \"IV_C1_ContractLine\" WHERE \"ContractId\" = {contractId}); DELETE FROM \"IV_C1_ContractHist\" WHERE \"ContractId\" = {contractId}; " +
                    $"DELETE FROM \"IV_C1_ContractLine\" WHERE \"ContractId\" = {contractId}; DELETE FROM \"IV_C1_Contract\" WHERE \"Id\" = {contractId}");
            await client.DeleteAsync($"api/classifications/{classificationId}");
            // The path climbs four directories from the test binary's folder to the web project's
            // wwwroot. The file is searched for in every subfolder because the test does not fix
            // where the upload lands.
            foreach (string file in Directory.GetFiles(AppContext.BaseDirectory + "/../../../../wwwroot", fileName, SearchOption.AllDirectories))
                File.Delete(file);
        }
    }

    // a release refused after its instalment was closed (the line has no balance yet) leaves the instalment open
    [Test]
    public async Task ARefusedInstalmentRelease_LeavesTheInstalmentOpen()
    {
        HttpClient client = Client();
        int classificationId = (await Json(await client.PostAsJsonAsync("api/classifications",
            new { Name = "web-tests " + Guid.NewGuid().ToString("N")[..8], TypeId = 1 }))).GetProperty("Data").GetInt32();
        // Random.Next excludes its upper bound, so the company source id falls between 9000 and
        // 9998. It points at the same company database under a name of its own.
        int companyId = Random.Shared.Next(9000, 9999), contractId = 0;
        string number = "WT-" + Guid.NewGuid().ToString("N")[..8];
        // The company source row is inserted before the try block, and the finally block removes
        // it after the contract rows that reference it.
        Sql($"INSERT INTO \"IV_C1_CompanySource\" (\"Id\", \"CompanyDb\", \"CompanyName\", \"UserName\", \"Password\", \"BusinessPlaceId\", \"Default\", \"IsCcc\") " +
            $"VALUES ({companyId}, '{Company}', 'web-tests', 'manager', '{CryptoHelper.EncryptString("manager")}', 1, 0, 0)");
        try
        {
            MultipartFormDataContent form = ContractForm(classificationId, number);
            // CompanyId is added as an extra part, so the contract is bound to the company source
            // just inserted.
            form.Add(new StringContent(companyId.ToString()), "CompanyId");
            await Json(await client.PostAsync("api/contract", form));
            contractId = (await Json(await client.GetAsync("api/contract"))).EnumerateArray()
                .Single(c => c.GetProperty("AlternateNumber").GetString() == number).GetProperty("Id").GetInt32();
            // activated, as its approval does
            Sql($"UPDATE \"IV_C1_Contract\" SET \"ContractStatusId\" = 4 WHERE \"Id\" = {contractId}");
            string open = $"api/Installment/openInstallmentsByContractId/{contractId}";
            // The first open instalment is the one released. The list holds the two instalments of
            // the first line.
            int instalmentId = (await Json(await client.GetAsync(open)))[0].GetProperty("Id").GetInt32();

            JsonElement result = await Json(await client.PostAsJsonAsync("api/Installment/release", new { InstallmentIds = new[] { instalmentId } }));
            // The release answers with a per-instalment result list, and the first item's type
            // must be Error.
            Assert.That(result.GetProperty("result")[0].GetProperty("type").GetString(), Is.EqualTo("Error"));
            // Both instalments must still be listed as open, so the close done before the refusal
            // did not stay.
            Assert.That((await Json(await client.GetAsync(open))).GetArrayLength(), Is.EqualTo(2));
        }
        finally
        {
            if (contractId != 0)
                Sql($"DELETE FROM \"IV_C1_Installment\" WHERE \"ContractId\" = {contractId}; " +
                    $"DELETE FROM \"IV_C1_ContractLineBalance\" WHERE \"ContractLineId\" IN (SELECT \"Id\" FROM \"IV_C1_ContractLine\" WHERE \"ContractId\" = {contractId}); DELETE FROM \"IV_C1_ContractHist\" WHERE \"ContractId\" = {contractId}; " +
                    $"DELETE FROM \"IV_C1_ContractLine\" WHERE \"ContractId\" = {contractId}; DELETE FROM \"IV_C1_Contract\" WHERE \"Id\" = {contractId}");
            Sql($"DELETE FROM \"IV_C1_CompanySource\" WHERE \"Id\" = {companyId}");
            await client.DeleteAsync($"api/classifications/{classificationId}");
        }
    }

    /// <summary>
    /// Builds a pattern for place 4 of company 1, with one range for any value and one level whose
    /// single approver is the pattern's own user. With withRanges false, RangesWithLevels is sent
    /// as null.
    /// </summary>
    private static object Pattern(DateTime effectiveDate, bool withRanges = true) => new
    {
        CompanyId = 1, PlaceId = 4, HasRange = true, HasSeq = true, EffectiveDate = effectiveDate, UserName = "manager",
        RangesWithLevels = withRanges
            ? new[] { new { Description = "web-tests", AnyValue = 1, ApprovalRangeTypeId = 1,
                ApprovalLevels = new[] { new { SeqId = 1, Name = "N1", Approvers = new[] { new { UserName = "manager" } } } } } }
            : null
    };

    /// <summary>
    /// Returns the Id from the add's answer. The callers use it for browsing and removal.
    /// </summary>
    private static async Task<int> AddPattern(HttpClient client, DateTime effectiveDate) =>
        (await Json(await client.PostAsJsonAsync("api/approvalPattern/add", Pattern(effectiveDate)))).GetProperty("Id").GetInt32();

    /// <summary>
    /// The route can be next/{id}, previous/{id}, first, last, or a bare id, and each answers a
    /// pattern carrying its Id.
    /// </summary>
    private static async Task<int> PatternId(HttpClient client, string route) =>
        (await Json(await client.GetAsync($"api/approvalPattern/{route}"))).GetProperty("Id").GetInt32();

    // each test's patterns take effect on days of their own, later than any in force
    private static DateTime EffectiveDay() => new DateTime(2090, 1, 1).AddDays(Random.Shared.Next(0, 3000) * 3);

    [Test]
    public async Task ApprovalPatterns_AreBrowsedInIdOrder()
    {
        HttpClient client = Client();
        DateTime day = EffectiveDay();
        // The second pattern takes effect a day after the first, and is added after it, so its Id
        // is the higher one.
        int first = await AddPattern(client, day), second = await AddPattern(client, day.AddDays(1));
        try
        {
            Assert.That(await PatternId(client, $"next/{first}"), Is.EqualTo(second));
            Assert.That(await PatternId(client, $"previous/{second}"), Is.EqualTo(first));
            // First and last are compared with at most and at least, because patterns from other
            // tests or from existing data may lie outside the pair.
            Assert.That(await PatternId(client, "first"), Is.LessThanOrEqualTo(first));
            Assert.That(await PatternId(client, "last"), Is.GreaterThanOrEqualTo(second));
        }
        finally
        {
            foreach (int id in new[] { second, first })
                await client.PostAsJsonAsync("api/approvalPattern/remove", new { Id = id, PlaceId = 4, CompanyId = 1 });
        }
    }

    [Test]
    public async Task APatternWithoutRanges_IsRefusedWithNoRowWritten()
    {
        HttpClient client = Client();
        // The count is taken before the refused add, so an unchanged count after it shows that no
        // partial row was written.
        int before = (await Json(await client.GetAsync("api/approvalPattern/getAll"))).GetArrayLength();
        HttpResponseMessage refused = await client.PostAsJsonAsync("api/approvalPattern/add", Pattern(EffectiveDay(), withRanges: false));
        Assert.That(refused.IsSuccessStatusCode, Is.False);
        Assert.That((await Json(await client.GetAsync("api/approvalPattern/getAll"))).GetArrayLength(), Is.EqualTo(before));
    }

    [Test]
    public async Task APatternRemoval_TakesTheIdSent_AndAnOpenProcessRefusesItBeforeAnythingIsRemoved()
    {
        HttpClient client = Client();
        DateTime day = EffectiveDay();
        int older = await AddPattern(client, day), inForce = await AddPattern(client, day.AddDays(1));
        object Remove(int id) => new { Id = id, PlaceId = 4, CompanyId = 1 };
        try
        {
            // An open approval flow (status 1) referencing the older pattern is what the removal
            // must refuse on.
            Sql($"INSERT INTO \"IV_C1_ApprovalFlow\" (\"CompanyId\", \"PlaceId\", \"PatternId\", \"DocId\", \"StatusId\") VALUES (1, 4, {older}, 0, 1)");
            // The removal is refused with 409 Conflict.
            Assert.That((await client.PostAsJsonAsync("api/approvalPattern/remove", Remove(older))).StatusCode, Is.EqualTo(HttpStatusCode.Conflict));
            // Both patterns still read back by id, so the refused removal deleted neither pattern.
            Assert.That(await PatternId(client, $"{older}"), Is.EqualTo(older));
            Assert.That(await PatternId(client, $"{inForce}"), Is.EqualTo(inForce));
            // The flow row is removed so the second removal of the same id can succeed.
            Sql($"DELETE FROM \"IV_C1_ApprovalFlow\" WHERE \"PatternId\" = {older}");

            await Json(await client.PostAsJsonAsync("api/approvalPattern/remove", Remove(older)));
            // After removal, only the older id is gone from the list and the pattern in force is
            // still there, which shows the removal took the id sent.
            Assert.That((await Json(await client.GetAsync("api/approvalPattern/getAll"))).EnumerateArray().Select(p => p.GetProperty("Id").GetInt32()),
                Does.Not.Contain(older).And.Contain(inForce));
        }
        finally
        {
            // The flow row is deleted again here in case an assertion failed before the earlier
            // delete ran.
            Sql($"DELETE FROM \"IV_C1_ApprovalFlow\" WHERE \"PatternId\" = {older}");
            foreach (int id in new[] { inForce, older })
                await client.PostAsJsonAsync("api/approvalPattern/remove", Remove(id));
        }
    }

    [Test]
    public async Task DraftDocuments_AreCreatedPatchedAndDeleted()
    {
        HttpClient client = Client();
        string name = "web-tests " + Guid.NewGuid().ToString("N")[..8];
        JsonElement created = await Json(await client.PostAsJsonAsync("api/DraftDocuments",
            new { Name = name, Type = 1, SignProviderName = "", UseQuery = false }));
        int id = created.GetProperty("Id").GetInt32();
        // The patch sends the full draft with the id from the create, and its answer carries the
        // changed name.
        JsonElement patched = await Json(await client.PatchAsJsonAsync("api/DraftDocuments",
            new { Id = id, Name = name + " 2", Type = 1, SignProviderName = "", UseQuery = true }));
        Assert.That(patched.GetProperty("Name").GetString(), Is.EqualTo(name + " 2"));
        // The delete answers 204 No Content, and the listing afterwards must no longer hold the
        // id.
        Assert.That((await client.DeleteAsync($"api/DraftDocuments/{id}")).StatusCode, Is.EqualTo(HttpStatusCode.NoContent));
        Assert.That((await Json(await client.GetAsync("api/DraftDocuments"))).EnumerateArray().Any(d => d.GetProperty("Id").GetInt32() == id),
            Is.False);
    }

    [Test]
    public async Task TheCompanyLogo_IsUploadedAndRemoved()
    {
        HttpClient client = Client();
        string fileName = $"web-tests-{Guid.NewGuid():N}.png";
        // The upload is a single part named "file", which is the name the upload action reads. Its
        // short byte body is kept under a .png name.
        var form = new MultipartFormDataContent { { new ByteArrayContent(new byte[] { 0x89, 0x50, 0x4E, 0x47 }), "file", fileName } };
        await Json(await client.PostAsync("api/settings/uploadLogoCompany", form));
        // A nonzero CompanyLogoId in the settings shows that the upload stored an archive row and
        // linked it to the settings.
        int logoId = (await Json(await client.GetAsync("api/settings"))).GetProperty("CompanyLogoId").GetInt32();
        try
        {
            Assert.That(logoId, Is.Not.Zero);
            await Json(await client.DeleteAsync("api/settings/removeLogo"));
            Assert.That((await Json(await client.GetAsync("api/settings"))).GetProperty("CompanyLogoId").GetInt32(), Is.Zero);
        }
        finally
        {
            // The archive row is deleted by the id read after upload, whether or not removeLogo
            // already removed it. The uploaded file is deleted from the uploads folder by its
            // unique name.
            Sql($"DELETE FROM \"IV_C1_Archive\" WHERE \"Id\" = {logoId}");
            foreach (string file in Directory.GetFiles(AppContext.BaseDirectory + "/../../../../wwwroot/webapp/img/uploads", fileName))
                File.Delete(file);
        }
    }

    [Test]
    public async Task SettingsDefinitions_ListTheDescribedFlags_ButWorkPlanRequired()
    {
        JsonElement definitions = await Json(await Client().GetAsync("api/settings/definitions"));
        string?[] names = definitions.EnumerateArray().Select(d => d.GetProperty("Name").GetString()).ToArray();
        // The definitions must include ProjectRequired and UserViewOnlyOwnDocuments but not
        // WorkPlanRequired.
        Assert.That(names, Does.Contain("ProjectRequired").And.Contain("UserViewOnlyOwnDocuments").And.Not.Contain("WorkPlanRequired"));
    }

    [Test]
    public async Task PurchaseSettings_AnswerTheirDefaultRow()
    {
        JsonElement settings = await Json(await Client().GetAsync("api/purchaseSettings/default"));
        // Only the presence of RequestPurchase on the default row is checked, not its value.
        Assert.That(settings.TryGetProperty("RequestPurchase", out _), Is.True);
    }
}
