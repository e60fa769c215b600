/*
 * Exercises the authenticated look-up and settings routes end to end: each test writes rows
 * through the API (or seeds them with raw SQL), reads them back through GET routes, checks that
 * bad input is refused with the expected message, and deletes its rows in a finally block so a
 * failing assertion still cleans up. The client and RegisteredWebApi are created once in Start and
 * disposed in Stop, and every test shares them. Sql runs raw statements against the test schema
 * with @m bound to the marker pattern. Json and Refusal turn responses into assertions plus parsed
 * JSON, and Strings projects one property per array row.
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
using Npgsql;
using NUnit.Framework;

namespace ContractOne.Web.Tests;

// The look-up and settings routes, behind login: the web API started as WebApiTests starts it, a token with the
// claims the code's TokenHelper puts in one (the login itself ends at the licence refusal). Each test writes its rows
// through the API and removes them (by their marker) at the end.
public partial class LookUpAndSettingsTests
{
    /// <summary>
    /// Assigned in Start before any test runs; the null! initialisers only silence nullable
    /// warnings, so touching these outside the fixture lifecycle throws a NullReferenceException.
    /// </summary>
    private RegisteredWebApi _api = null!;
    private HttpClient _client = null!;
    private const string ServiceName = "web-lookups";
    /// <summary>
    /// Every name, description or comment the tests write starts with this prefix, because cleanup
    /// matches LIKE 'wlkt%'. For example, "wlkt SP" is removed but "SP wlkt" would be left behind.
    /// </summary>
    private const string Marker = "wlkt";
    /// <summary>
    /// Used only by Sql. The schema is not chosen here but per command, through the search_path
    /// prefix.
    /// </summary>
    private const string Db = "Host=127.0.0.1;Port=5432;Username=SYSTEM;Password=Manager1;Database=SYSTEM";

    [OneTimeSetUp]
    public void Start()
    {
        _api = new RegisteredWebApi(ServiceName);
        _client = _api.AuthorizedClient();
    }

    [OneTimeTearDown]
    public void Stop() => _api.Dispose();

    /// <summary>
    /// Opens a fresh connection per call and runs the whole text, including several
    /// semicolon-separated statements, as one command. The result count is discarded, so a delete
    /// that matches nothing passes silently.
    /// </summary>
    private static void Sql(string sql)
    {
        using var connection = new NpgsqlConnection(Db);
        connection.Open();
        // The prefix makes the unqualified quoted table names resolve inside the test schema.
        using var command = new NpgsqlCommand("SET search_path TO \"SBO_TEST_DEMO\"; " + sql, connection);
        // @m is "wlkt%", used as a LIKE pattern in deletes and also stored as a literal value in
        // seeded rows. The stored "wlkt%" still matches LIKE 'wlkt%', so those rows are found
        // again at cleanup.
        command.Parameters.AddWithValue("m", Marker + "%");
        command.ExecuteNonQuery();
    }

    /// <summary>
    /// The body is read before the status check so that a non-200 answer shows the server's text in
    /// the failure message. The parsed root is returned for further assertions.
    /// </summary>
    private async Task<JsonElement> Json(HttpResponseMessage response)
    {
        string body = await response.Content.ReadAsStringAsync();
        Assert.That(response.StatusCode, Is.EqualTo(HttpStatusCode.OK), body);
        return JsonDocument.Parse(body).RootElement;
    }

    /// <summary>
    /// Expects a failed status and a JSON body with a string "detail" property. A body without
    /// "detail" fails the test through a KeyNotFoundException from GetProperty.
    /// </summary>
    private static async Task<string> Refusal(HttpResponseMessage response)
    {
        Assert.That(response.IsSuccessStatusCode, Is.False);
        return JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement.GetProperty("detail").GetString()!;
    }

    /// <summary>
    /// A missing property yields "", and numbers come back as their text. For example, SeqCode 9801
    /// becomes "9801", which is why callers compare against strings or apply decimal.Parse.
    /// </summary>
    private static string[] Strings(JsonElement rows, string property) =>
        rows.EnumerateArray().Select(r => r.TryGetProperty(property, out var v) ? v.ToString() : "").ToArray();

    // holiday lines take their holiday's new id; the list shows the country, state and county names
    [Test]
    public async Task Holidays_AreStoredWithTheirLinesAndListedWithTheirPlaceNames()
    {
        try
        {
            // Two holidays in year 2091 for different states and counties, the first with two
            // lines and the second with one.
            Assert.That((await _client.PostAsJsonAsync("api/holiday", new
            {
                Description = Marker + " SP", Year = 2091, Country = "BR", State = "SP", County = 1,
                Lines = new[] { new { StrDate = "2091-01-25", EndDate = "2091-01-25", Description = "Aniversario" },
                                new { StrDate = "2091-07-09", EndDate = "2091-07-09", Description = "Revolucao" } }
            })).StatusCode, Is.EqualTo(HttpStatusCode.OK));
            Assert.That((await _client.PostAsJsonAsync("api/holiday", new
            {
                Description = Marker + " RJ", Year = 2091, Country = "BR", State = "RJ", County = 2,
                Lines = new[] { new { StrDate = "2091-04-23", EndDate = "2091-04-23", Description = "Sao Jorge" } }
            })).StatusCode, Is.EqualTo(HttpStatusCode.OK));

            // Only this test's holidays are kept and ordered by ID, so the expected state names
            // line up with posting order (SP first, then RJ).
            JsonElement[] mine = (await Json(await _client.GetAsync("api/holiday"))).EnumerateArray()
                .Where(h => h.GetProperty("Description").GetString()!.StartsWith(Marker)).OrderBy(h => h.GetProperty("ID").GetInt32()).ToArray();
            Assert.That(mine.Select(h => h.GetProperty("StateName").GetString()), Is.EqualTo(new[] { "Sao Paulo", "Rio de Janeiro" }));
            Assert.That(mine.Select(h => h.GetProperty("CountryName").GetString()), Is.All.EqualTo("Brasil"));
            // Both lines posted with the first holiday must come back carrying its newly assigned
            // ID, compared as text.
            int id = mine[0].GetProperty("ID").GetInt32();
            JsonElement lines = await Json(await _client.GetAsync($"api/holiday/{id}/lines"));
            Assert.That(Strings(lines, "HolidayID"), Is.EqualTo(new[] { $"{id}", $"{id}" }));

            // The holiday's year is 2091 but its line is dated 2090, which must be refused with
            // the year message.
            string refused = await Refusal(await _client.PostAsJsonAsync("api/holiday", new
            {
                Description = Marker + " US", Year = 2091, Country = "US",
                Lines = new[] { new { StrDate = "2090-04-23", EndDate = "2090-04-23", Description = "Fora do ano" } }
            }));
            Assert.That(refused, Does.Contain("Invalid holiday line year"));
        }
        finally
        {
            // Lines go first, because their subquery finds them through the holiday headers that
            // the next statement deletes.
            Sql("DELETE FROM \"IV_C1_HolidayLine\" WHERE \"HolidayID\" IN (SELECT \"ID\" FROM \"IV_C1_Holiday\" WHERE \"Description\" LIKE @m)");
            Sql("DELETE FROM \"IV_C1_Holiday\" WHERE \"Description\" LIKE @m");
        }
    }

    // the list shows the category and correction names the insert leaves out
    [Test]
    public async Task FinancialIndexes_AreStoredAndListedWithTheirCategoryAndCorrectionNames()
    {
        try
        {
            // Category and correction are swapped between the two symbols, so a name lookup keyed
            // on the wrong column would show up in the assertions.
            foreach (var (symbol, category, correction) in new[] { ("WLA", 2, 1), ("WLB", 1, 2) })
                Assert.That((await _client.PostAsJsonAsync("api/financialIndex", new
                {
                    Date = "2091-12-01", Symbol = symbol, Name = Marker + symbol, IndexCategory = category, CorrectionType = correction,
                    DecimalPlacesIndex = 2, SourceIndex = 1
                })).StatusCode, Is.EqualTo(HttpStatusCode.OK));

            // Ordered by Symbol, so WLA (category 2, correction 1) comes first. The expected names
            // therefore read "Mercado" for category 2, "Construção Civil" for category 1, "Mensal"
            // for correction 1 and "Diária" for correction 2.
            JsonElement[] mine = (await Json(await _client.GetAsync("api/financialIndex"))).EnumerateArray()
                .Where(i => i.GetProperty("Name").GetString()!.StartsWith(Marker)).OrderBy(i => i.GetProperty("Symbol").GetString()).ToArray();
            Assert.That(mine.Select(i => i.GetProperty("CategoryName").GetString()), Is.EqualTo(new[] { "Mercado", "Construção Civil" }));
            Assert.That(mine.Select(i => i.GetProperty("CorrectionName").GetString()), Is.EqualTo(new[] { "Mensal", "Diária" }));

            // The body has no Symbol, so the refusal must name the missing financial symbol.
            string refused = await Refusal(await _client.PostAsJsonAsync("api/financialIndex", new { Date = "2091-12-01", IndexCategory = 1, CorrectionType = 1, SourceIndex = 1 }));
            Assert.That(refused, Does.Contain("Invalid financial symbol"));
        }
        finally
        {
            Sql("DELETE FROM \"IV_C1_FinancialIndex\" WHERE \"Name\" LIKE @m");
        }
    }

    // the Y/N flag is stored as the add-on's number and read back; a line without project gets the code's message
    [Test]
    public async Task UndertakingUsers_SavedFromAList_KeepTheirLockedFlag()
    {
        // Starts with Marker so the UserName LIKE @m cleanup removes every row saved for this
        // user.
        const string user = Marker + "usr";
        try
        {
            // Two new project lines, PRJ01 unlocked and PRJ02 locked. Every entry of the per-line
            // "result" array must report type "Information".
            JsonElement saved = await Json(await _client.PostAsJsonAsync("api/undertakingUser/saveFromList", new
            {
                UserCode = user,
                UndertaingUsers = new[] { new { PrjCode = "PRJ01", UserName = user, Locked = "N" }, new { PrjCode = "PRJ02", UserName = user, Locked = "Y" } }
            }));
            Assert.That(Strings(saved.GetProperty("result"), "type"), Is.All.EqualTo("Information"), saved.ToString());
            // Read back sorted by PrjCode, the Y/N flags must come back as posted: PRJ01 "N",
            // PRJ02 "Y".
            JsonElement rows = await Json(await _client.GetAsync($"api/undertakingUser/byUserCode/{user}"));
            Assert.That(rows.EnumerateArray().OrderBy(r => r.GetProperty("PrjCode").GetString()).Select(r => r.GetProperty("Locked").GetString()),
                Is.EqualTo(new[] { "N", "Y" }));

            // Resends the stored rows with their Ids plus one line with an empty PrjCode. The HTTP
            // status is still 200; per-line outcomes arrive as titles in "result", both the update
            // of PRJ01 and the refusal of the empty code.
            JsonElement refused = await Json(await _client.PostAsJsonAsync("api/undertakingUser/saveFromList", new
            {
                UserCode = user,
                UndertaingUsers = rows.EnumerateArray().Select(r => (object)new { Id = r.GetProperty("Id").GetInt32(), PrjCode = r.GetProperty("PrjCode").GetString(), UserName = user, Locked = "N" })
                    .Append(new { PrjCode = "", UserName = user, Locked = "N" })
            }));
            Assert.That(Strings(refused.GetProperty("result"), "title"), Is.SupersetOf(new[] { "Update success full [PRJ01]", "Invalid prj code []" }));
        }
        finally
        {
            Sql("DELETE FROM \"IV_C1_UndertakingUser\" WHERE \"UserName\" LIKE @m");
        }
    }

    // saved from a list by code; a tax without code is refused with the code's message, from a list too
    [Test]
    public async Task GuaranteeTaxes_SavedFromAList_RefuseATaxWithoutCode()
    {
        string[] codes = ["WL1", "WL2"];
        try
        {
            // The two new taxes are posted together with every existing tax, the existing ones
            // passed back unchanged as the JsonElements read from GetAll.
            List<object> list = codes.Select(c => (object)new { WtCode = c, WtName = Marker + c }).ToList();
            List<JsonElement> existing = (await Json(await _client.GetAsync("api/GuaranteeTax/GetAll"))).EnumerateArray().ToList();
            list.AddRange(existing.Select(e => (object)e));
            await Json(await _client.PostAsJsonAsync("api/GuaranteeTax/saveFromList", list));
            JsonElement rows = await Json(await _client.GetAsync("api/GuaranteeTax/GetAll"));
            Assert.That(Strings(rows, "WtCode"), Is.SupersetOf(codes));

            // A tax without WtCode gets the exact same detail text whether it comes through Create
            // alone or appended to a full list.
            Assert.That(await Refusal(await _client.PostAsJsonAsync("api/GuaranteeTax/Create", new { WtName = Marker })), Is.EqualTo("Invalid wt code"));
            Assert.That(await Refusal(await _client.PostAsJsonAsync("api/GuaranteeTax/saveFromList", rows.EnumerateArray().Select(r => (object)r)
                .Append(new { WtName = Marker }))), Is.EqualTo("Invalid wt code"));
        }
        finally
        {
            Sql("DELETE FROM \"IV_C1_GuaranteeTax\" WHERE \"WtName\" LIKE @m");
        }
    }

    // an update's query is tried with the document and transaction replaced, as an add's is
    [Test]
    public async Task UserValidations_AreUpdatedAfterTheirQueryIsTried()
    {
        try
        {
            // Validations at places 1 and 2 whose query references @documentId; each add must
            // answer 200.
            foreach (int place in new[] { 1, 2 })
                Assert.That((await _client.PostAsJsonAsync("api/userValidation/Add", new
                {
                    Name = Marker + place, Query = "SELECT CASE WHEN @documentId >= 0 THEN 1 ELSE 0 END, NULL FROM DUMMY", ValidationPlaceId = place
                })).StatusCode, Is.EqualTo(HttpStatusCode.OK));
            JsonElement[] mine = (await Json(await _client.GetAsync("api/userValidation/getAll"))).EnumerateArray()
                .Where(v => v.GetProperty("Name").GetString()!.StartsWith(Marker)).ToArray();
            Assert.That(mine, Has.Length.EqualTo(2));

            // Updates the first of this test's validations with a query that uses both @documentId
            // and @transactionType, which is accepted and renamed to "wlktrev".
            int id = mine[0].GetProperty("Id").GetInt32();
            Assert.That((await _client.PutAsJsonAsync("api/userValidation/Update", new
            {
                Id = id, Name = Marker + "rev", Query = "SELECT 1, NULL FROM DUMMY WHERE @documentId >= 0 AND @transactionType = @transactionType", ValidationPlaceId = 1
            })).StatusCode, Is.EqualTo(HttpStatusCode.OK));
            Assert.That(Strings(await Json(await _client.GetAsync("api/userValidation/getAll")), "Name"), Does.Contain(Marker + "rev"));

            // The same update with a query that uses neither placeholder is refused with "Invalid
            // query".
            Assert.That(await Refusal(await _client.PutAsJsonAsync("api/userValidation/Update", new
            {
                Id = id, Name = Marker + "bad", Query = "SELECT 1, NULL FROM DUMMY", ValidationPlaceId = 1
            })), Is.EqualTo("Invalid query"));
        }
        finally
        {
            Sql("DELETE FROM \"IV_C1_UserValidation\" WHERE \"Name\" LIKE @m");
        }
    }

    // the list joins the stored series (NFN1) and the usage; a usage and series stored twice is refused
    [Test]
    public async Task TaxModelUsers_AreListedWithTheirSeries()
    {
        try
        {
            // Two series rows are seeded directly, with SeqName starting with the marker so the
            // NFN1 cleanup can find them.
            Sql("INSERT INTO \"NFN1\" (\"ObjectCode\",\"DocSubType\",\"SeqCode\",\"SeqName\",\"Model\") VALUES ('18','--',9801,'wlkt NF-e',39),('18','--',9802,'wlkt NFS-e',46)");
            // Usage 12 is paired with series 9801 and usage 16 with series 9802.
            foreach (var (usage, series) in new[] { (12, 9801), (16, 9802) })
                Assert.That((await _client.PostAsJsonAsync("api/taxModelUser/create", new { SapUseId = usage, SeqCode = series, CompanyId = 1 })).StatusCode,
                    Is.EqualTo(HttpStatusCode.OK));
            JsonElement rows = await Json(await _client.GetAsync("api/taxModelUser/getAll"));
            Assert.That(Strings(rows, "SeqCode"), Is.SupersetOf(new[] { "9801", "9802" }));

            // Repeating usage 12 with series 9801 still answers 200. The duplicate shows only as
            // the title "Existent tax model user [9801]" inside "result".
            JsonElement twice = await Json(await _client.PostAsJsonAsync("api/taxModelUser/create", new { SapUseId = 12, SeqCode = 9801, CompanyId = 1 }));
            Assert.That(Strings(twice.GetProperty("result"), "title"), Does.Contain("Existent tax model user [9801]"));
        }
        finally
        {
            // Tax model users are picked by their series codes rather than a marker, and are
            // removed before the NFN1 series they point at.
            Sql("DELETE FROM \"IV_C1_TaxModelUser\" WHERE \"SeqCode\" IN (9801, 9802) AND @m <> ''");
            Sql("DELETE FROM \"NFN1\" WHERE \"SeqName\" LIKE @m");
        }
    }

    // a measurement is read back with its lines (and its lines alone); an unknown one is refused naming it; a contract's
    // down payments are listed. The rows are written as the add-on stores them, with ids of their own.
    [Test]
    public async Task Measurements_AreReadWithTheirLines_AndContractDownPaymentsListed()
    {
        try
        {
            // Fixed id 987999 is left unused so it can serve as the unknown measurement below. The
            // Comments column holds the @m text so cleanup finds the header.
            Sql("INSERT INTO \"IV_C1_Measurement\" (\"Id\",\"ContractId\",\"CardCode\",\"CardName\",\"DateAdd\",\"DueDate\",\"CreateDate\",\"StatusId\",\"DocTotal\",\"Comments\") " +
                "VALUES (987001, 987001, 'F0001', 'Construtora Gama Ltda', '2091-12-15', '2091-12-30', '2091-12-15', 2, 500, @m)");
            // Two lines of 200 and 300 that add up to the header's DocTotal of 500. Their Notes
            // also carry @m for cleanup.
            Sql("INSERT INTO \"IV_C1_MeasurementLine\" (\"Id\",\"MeasurementId\",\"ContractLineId\",\"ItemCode\",\"Quantity\",\"MeasurementValue\",\"MeasurementTotal\",\"Notes\") " +
                "VALUES (987001, 987001, 1, 'SRV001', 1, 200, 200, @m), (987002, 987001, 2, 'SRV002', 1, 300, 300, @m)");
            // No Id column is given, so these rows get ids of their own; only Comments = @m
            // identifies them at cleanup.
            Sql("INSERT INTO \"IV_C1_ContractDownPayment\" (\"ContractId\",\"CardCode\",\"DueDate\",\"StatusId\",\"DocTotal\",\"DateAdd\",\"Comments\") " +
                "VALUES (987001, 'F0001', '2091-12-20', 1, 1000, '2091-12-15', @m), (987001, 'F0001', '2092-01-20', 2, 2500, '2091-12-15', @m)");

            JsonElement measurement = await Json(await _client.GetAsync("api/measurement/GetByKey/987001"));
            // Compared as a set, so the order in which lines come back does not matter. A stray
            // line belonging to another measurement would make it fail.
            Assert.That(Strings(measurement.GetProperty("Lines"), "ItemCode"), Is.EquivalentTo(new[] { "SRV001", "SRV002" }));
            Assert.That(Strings(await Json(await _client.GetAsync("api/measurementLines/GetByKey/987001")), "MeasurementTotal").Select(decimal.Parse), Is.EquivalentTo(new[] { 200m, 300m }));
            // The refusal detail must end with the requested id in brackets.
            Assert.That(await Refusal(await _client.GetAsync("api/measurement/GetByKey/987999")), Does.EndWith("[987999]"));

            // Both down payments seeded for contract 987001 must be listed, checked by their
            // totals 1000 and 2500.
            JsonElement downPayments = await Json(await _client.GetAsync("api/contractDownPayment/getByContractId/987001/0"));
            Assert.That(Strings(downPayments, "DocTotal").Select(decimal.Parse), Is.EquivalentTo(new[] { 1000m, 2500m }));
        }
        finally
        {
            // Lines are deleted before their header.
            Sql("DELETE FROM \"IV_C1_MeasurementLine\" WHERE \"Notes\" LIKE @m");
            Sql("DELETE FROM \"IV_C1_Measurement\" WHERE \"Comments\" LIKE @m");
            Sql("DELETE FROM \"IV_C1_ContractDownPayment\" WHERE \"Comments\" LIKE @m");
        }
    }

    // the user's branches, the company databases of the common schema and the cost centres without period
    [Test]
    public async Task LookUps_OfBranchesCompanyDatabasesAndCostCentres_AnswerWithTheirRows()
    {
        // Read-only look-ups of data already in the demo database; nothing is written, so there is
        // no cleanup.
        Assert.That(Strings(await Json(await _client.GetAsync("api/businessPlace")), "BPLName"), Does.Contain("DEMO IMOVEIS MATRIZ"));
        Assert.That(Strings(await Json(await _client.GetAsync("api/companyDataBaseUser")), "dbName"), Does.Contain("SBO_TEST_DEMO"));
        Assert.That(Strings(await Json(await _client.GetAsync("api/centerCostPeriod/byUserCode/manager")), "OcrCode"), Is.SupersetOf(new[] { "ADM", "OBRA" }));
    }
}
