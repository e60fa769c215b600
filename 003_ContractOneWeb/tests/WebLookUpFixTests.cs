using System.Net.Http.Json;
using System.Text.Json;
using System.Text.Json.Nodes;
using NUnit.Framework;
using static ContractOne.Web.Tests.RegisteredWebApi;

namespace ContractOne.Web.Tests;

// Settings and look-ups behind login: the web API started as WebApiTests starts it, a token with the claims
// TokenHelper puts in one. Each test writes its rows (marker WLU) and removes them at the end.
public class WebLookUpFixTests
{
    private RegisteredWebApi _api = null!;
    private HttpClient _client = null!;

    [OneTimeSetUp]
    public void Start()
    {
        _api = new RegisteredWebApi("web-tests-lookupfix", Company);
        _client = _api.AuthorizedClient();
    }

    [OneTimeTearDown]
    public void Stop() => _api.Dispose();

    private static async Task<JsonNode> Json(HttpResponseMessage response)
    {
        string body = await response.Content.ReadAsStringAsync();
        Assert.That(response.IsSuccessStatusCode, body);
        return JsonNode.Parse(body)!;
    }

    // with business days on, weekday quotations are taken; the list names source and state and reads the correction
    // mode; a quotation added by PUT to what GET gave is stored under its index and read back
    [Test]
    public async Task FinancialIndexes_TakeWeekdayQuotations_AndReadBackWhatWasStored()
    {
        try
        {
            foreach (var (symbol, source, state, mode) in new[] { ("WLUA", 2, "SP", 1), ("WLUB", 1, (string?)null, 2) })
                await Json(await _client.PostAsJsonAsync("api/financialIndex", new
                {
                    Symbol = symbol, Name = symbol, IndexCategory = 1, CorrectionType = 1, CorrectionMode = mode, DecimalPlacesIndex = 2,
                    DaysUseful = true, SourceIndex = source, SourceState = state,
                    Quotations = new[] { new { DateQotation = "2090-11-13", AmountIndex = 1.5m, QuotationType = 1 } }
                }));
            JsonArray list = (await Json(await _client.GetAsync("api/financialIndex"))).AsArray();
            JsonNode a = list.Single(i => (string?)i!["Symbol"] == "WLUA")!, b = list.Single(i => (string?)i!["Symbol"] == "WLUB")!;
            Assert.That(((string?)a["SourceName"], (string?)a["StateName"], (int)a["CorrectionMode"]!), Is.EqualTo(("Estadual", "Sao Paulo", 1)));
            Assert.That(((string?)b["SourceName"], (int)b["CorrectionMode"]!), Is.EqualTo(("Federal", 2)));

            JsonNode read = await Json(await _client.GetAsync($"api/financialIndex/{b["ID"]}"));
            read["Quotations"]!.AsArray().Add(new JsonObject { ["DateQotation"] = "2090-12-14", ["AmountIndex"] = 1.6m, ["QuotationType"] = 1 });
            await Json(await _client.PutAsJsonAsync("api/financialIndex", read));
            JsonNode after = await Json(await _client.GetAsync($"api/financialIndex/{b["ID"]}"));
            Assert.That(after["Quotations"]!.AsArray().Count, Is.EqualTo(2));
            Assert.That((int)after["CorrectionMode"]!, Is.EqualTo(2));
        }
        finally
        {
            const string ids = "(SELECT \"ID\" FROM \"IV_C1_FinancialIndex\" WHERE \"Symbol\" IN ('WLUA','WLUB'))";
            Sql($"DELETE FROM \"IV_C1_FinancialIndexQuotation\" WHERE \"FinancialIndex\" IN {ids} OR \"FinancialIndex\" = 0 AND \"DateQotation\" = '2090-12-14'; " +
                $"DELETE FROM \"IV_C1_FinancialIndex\" WHERE \"ID\" IN {ids}");
        }
    }

    // a query with a string literal is stored as typed, and the stored query runs (Update runs it again)
    [Test]
    public async Task AUserValidationWithALiteral_IsStoredAsTypedAndRuns()
    {
        const string query = "SELECT 1, 'Contrato sem valor' FROM DUMMY WHERE @documentId >= 0";
        try
        {
            await Json(await _client.PostAsJsonAsync("api/userValidation/Add", new { Name = "WLU", Query = query, ValidationPlaceId = 4 }));
            object id = Sql("SELECT \"Id\" FROM \"IV_C1_UserValidation\" WHERE \"Name\" = 'WLU'")!;
            JsonNode stored = await Json(await _client.GetAsync($"api/userValidation/getByKey?id={id}"));
            Assert.That((string?)stored["Query"], Is.EqualTo(query));
            await Json(await _client.PutAsJsonAsync("api/userValidation/Update", stored));
        }
        finally
        {
            Sql("DELETE FROM \"IV_C1_UserValidation\" WHERE \"Name\" = 'WLU'");
        }
    }

    // a cost centre's period is saved (and its dates changed) with no error, and read by the cost centre's code
    [Test]
    public async Task CostCentrePeriods_AreSavedWithoutErrorAndReadByCode()
    {
        try
        {
            Sql("INSERT INTO \"OOCR\" (\"OcrCode\",\"OcrName\",\"DimCode\") VALUES ('WLU','WLU',1)");
            object period = new { DimCode = "1", OcrCode = "WLU", DateInactivityInitial = "2090-01-01", DateInactivityFinal = "2090-01-31" };
            JsonNode added = await Json(await _client.PostAsJsonAsync("api/centerCostPeriod/saveFromList", new { centerCostPeriods = new[] { period } }));
            JsonNode read = (await Json(await _client.GetAsync("api/centerCostPeriod/WLU"))).AsArray().Single()!;
            read["DateInactivityInitial"] = "2090-02-01";
            read["DateInactivityFinal"] = "2090-02-28";
            JsonNode edited = await Json(await _client.PostAsJsonAsync("api/centerCostPeriod/saveFromList", new { centerCostPeriods = new[] { read } }));
            Assert.That(added.ToJsonString() + edited.ToJsonString(), Does.Not.Contain("Error"));
            JsonNode after = (await Json(await _client.GetAsync("api/centerCostPeriod/WLU"))).AsArray().Single()!;
            Assert.That((string?)after["DateInactivityFinal"], Does.StartWith("2090-02-28"));
        }
        finally
        {
            Sql("DELETE FROM \"IV_C1_CenterCostPeriod\" WHERE \"OcrCode\" = 'WLU'; DELETE FROM \"OOCR\" WHERE \"OcrCode\" = 'WLU'");
        }
    }

    // a unit group, the withholding taxes (list and by code) and an item search by name answer their rows
    [Test]
    public async Task UnitGroupWithholdingTaxesAndItemSearch_AnswerTheirRows()
    {
        try
        {
            Sql("INSERT INTO \"OWHT\" (\"WTCode\",\"WTName\",\"Rate\",\"Category\",\"EffecDate\",\"BaseType\",\"WTTypeId\") VALUES ('WLU','ISS WLU',5,'I','2090-01-01','N',1)");
            Assert.That((await Json(await _client.GetAsync("api/MeasurementUnitGroup/1")))["Lines"]!.AsArray().Count, Is.GreaterThan(0));
            Assert.That((await Json(await _client.GetAsync("api/withholdingTax"))).AsArray().Any(t => (string?)t!["WTCode"] == "WLU"));
            Assert.That((string?)(await Json(await _client.GetAsync("api/withholdingTax/WLU")))["WTName"], Is.EqualTo("ISS WLU"));
            JsonArray items = (await Json(await _client.GetAsync("api/item/items/Cimento"))).AsArray();
            Assert.That(items.Select(i => (string?)i!["ItemCode"]), Does.Contain("MAT001"));
        }
        finally
        {
            Sql("DELETE FROM \"OWHT\" WHERE \"WTCode\" = 'WLU'");
        }
    }

    // each purchase type is listed once; an unknown work plan is refused naming its id
    [Test]
    public async Task PurchaseTypesAreListedOnce_AndAnUnknownWorkPlanNamesItsId()
    {
        var ids = (await Json(await _client.GetAsync("api/types/purchaseType")))["Data"]!.AsArray().Select(t => (int)t!["Id"]!).ToList();
        Assert.That(ids, Is.Unique);
        HttpResponseMessage response = await _client.GetAsync("api/workplans/986999");
        Assert.That((string?)JsonNode.Parse(await response.Content.ReadAsStringAsync())!["detail"], Does.EndWith("[986999]"));
    }
}
