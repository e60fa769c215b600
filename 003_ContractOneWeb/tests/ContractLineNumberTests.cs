/*
 * Creates a three-line contract through api/contract and marks it awaiting approval by SQL. It
 * then edits the contract twice the way the web client does: it reads the contract as JSON,
 * changes the Lines array, and puts it back as form fields flattened by Fields. The first edit
 * drops the SRV002 line. The second adds a copy of SRV001 renamed MAT002. The final query checks
 * that the new line's number clashes with no other line's number. Every row is found through the
 * 'clnt' alternate number, and the finally block deletes child rows before their parents.
 */
using System.Text.Json.Nodes;
using NUnit.Framework;
using static ContractOne.Web.Tests.RegisteredWebApi;

namespace ContractOne.Web.Tests;

// Behind login: a contract's lines edited as the web client edits them (api/contract read, changed and put back): a line
// removed and a new one added afterwards gets a number no other line of the contract has. The test writes its rows
// (id 988101, marker clnt) and removes them at the end.
public class ContractLineNumberTests
{
    /// <summary>
    /// Both are set once in OneTimeSetUp and shared by the fixture's tests, so they are declared
    /// null! rather than nullable.
    /// </summary>
    private RegisteredWebApi _api = null!;
    private HttpClient _client = null!;

    [OneTimeSetUp]
    public void Start()
    {
        _api = new RegisteredWebApi("web-tests-clnt", Company);
        _client = _api.AuthorizedClient();
    }

    [OneTimeTearDown]
    public void Stop() => _api.Dispose();

    /// <summary>
    /// Each line is 2 units at 100 each, giving a LineTotal of 200, so the three posted lines add
    /// up to the DocTotal of 600.
    /// </summary>
    private static IEnumerable<KeyValuePair<string, string>> Line(int i, string item) => new Dictionary<string, string>
    {
        [$"Lines[{i}].ItemCode"] = item, [$"Lines[{i}].Quantity"] = "2", [$"Lines[{i}].PriceUnit"] = "100", [$"Lines[{i}].LineTotal"] = "200",
        [$"Lines[{i}].BillingType"] = "1", [$"Lines[{i}].MeasureUnitId"] = "UN", [$"Lines[{i}].UsageId"] = "1", [$"Lines[{i}].MeasurementById"] = "3",
        [$"Lines[{i}].RecurrenceType"] = "1"
    };

    // the contract read, as the form fields the web client puts back (Lines[0].ItemCode, ...)
    private static IEnumerable<KeyValuePair<string, string>> Fields(JsonNode? node, string name) => node switch
    {
        JsonObject o => o.SelectMany(p => Fields(p.Value, name.Length == 0 ? p.Key : name + "." + p.Key)),
        JsonArray a => a.SelectMany((v, i) => Fields(v, $"{name}[{i}]")),
        null => [],
        _ => [new(name, node.ToString())]
    };

    [Test]
    public async Task ALineAddedAfterOneIsRemoved_GetsANumberOfItsOwn()
    {
        // The subqueries are kept as text so the same marker finds the rows both for the id lookup
        // and for cleanup, even when the post failed partway.
        const string contract = "(SELECT \"Id\" FROM \"IV_C1_Contract\" WHERE \"AlternateNumber\" = 'clnt')";
        const string lines = $"(SELECT \"Id\" FROM \"IV_C1_ContractLine\" WHERE \"ContractId\" IN {contract})";
        try
        {
            Sql("INSERT INTO \"IV_C1_Classification\" (\"Id\",\"Name\",\"TypeId\") VALUES (988101,'clnt',1);");
            var form = new Dictionary<string, string>
            {
                ["CardCode"] = "C0001", ["CardName"] = "Loja Alfa Ltda", ["Currency"] = "R$", ["ContractTypeId"] = "2", ["ClassificationId"] = "988101",
                ["CompanyId"] = "1", ["GroupNum"] = "1", ["DateStart"] = "2091-01-01", ["DateEnd"] = "2091-12-31", ["DateConclusion"] = "2091-12-31",
                ["DocTotal"] = "600", ["AlternateNumber"] = "clnt"
            }.Concat(Line(0, "SRV001")).Concat(Line(1, "SRV002")).Concat(Line(2, "MAT001"));
            await Json(await _client.PostAsync("api/contract", new FormUrlEncodedContent(form)));
            // Sql returns the scalar the subquery selects, here the new contract's Id.
            int id = Convert.ToInt32(Sql(contract));
            // awaiting approval, as a contract approval pattern in force leaves it
            Sql($"UPDATE \"IV_C1_Contract\" SET \"ContractStatusId\" = 1 WHERE \"Id\" = {id}");

            // the second line removed
            JsonNode edited = JsonNode.Parse((await Json(await _client.GetAsync($"api/contract/{id}"))).GetRawText())!;
            JsonArray editedLines = edited["Lines"]!.AsArray();
            // Single throws if SRV002 is missing or present twice, so the removal is known to hit
            // exactly one line. Once it is gone, Fields numbers the remaining lines Lines[0] and
            // Lines[1].
            editedLines.Remove(editedLines.Single(l => (string?)l!["ItemCode"] == "SRV002"));
            // Fields(edited, "") flattens the whole read contract into keys such as
            // Lines[0].ItemCode, which is the shape the put binds.
            await Json(await _client.PutAsync("api/contract", new FormUrlEncodedContent(Fields(edited, ""))));

            // then a new line added
            edited = JsonNode.Parse((await Json(await _client.GetAsync($"api/contract/{id}"))).GetRawText())!;
            editedLines = edited["Lines"]!.AsArray();
            // The SRV001 line is cloned so the added line carries every field that line was
            // accepted with.
            JsonNode added = editedLines.Single(l => (string?)l!["ItemCode"] == "SRV001")!.DeepClone();
            // The Id is set to 0 so the posted line no longer carries the SRV001 row's id.
            added["Id"] = 0;
            added["ItemCode"] = "MAT002";
            editedLines.Add(added);
            await Json(await _client.PutAsync("api/contract", new FormUrlEncodedContent(Fields(edited, ""))));

            // The lines are created as SRV001:1, SRV002:2 and MAT001:3. After SRV002 is removed,
            // two lines remain, so a number taken from the line count would be 3 and clash with
            // MAT001. The expected value requires MAT002 to get 4, one past the highest number in
            // use.
            Assert.That(Sql($"SELECT STRING_AGG(\"ItemCode\" || ':' || \"LineNum\", ',' ORDER BY \"LineNum\", \"ItemCode\") FROM \"IV_C1_ContractLine\" WHERE \"Id\" IN {lines}"),
                Is.EqualTo("SRV001:1,MAT001:3,MAT002:4"));
        }
        finally
        {
            // Balances and instalments go before their lines, history before its contract, and the
            // classification last, because each later row is referenced by an earlier one.
            Sql($"DELETE FROM \"IV_C1_ContractLineBalance\" WHERE \"ContractLineId\" IN {lines}; DELETE FROM \"IV_C1_Installment\" WHERE \"ContractLineId\" IN {lines}; " +
                $"DELETE FROM \"IV_C1_ContractLine\" WHERE \"Id\" IN {lines}; DELETE FROM \"IV_C1_ContractHist\" WHERE \"ContractId\" IN {contract}; " +
                "DELETE FROM \"IV_C1_Contract\" WHERE \"AlternateNumber\" = 'clnt'; " +
                "DELETE FROM \"IV_C1_Classification\" WHERE \"Id\" = 988101");
        }
    }
}
