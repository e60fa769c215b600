using System.Net.Http.Json;
using System.Text.Json;
using NUnit.Framework;
using static ContractOne.Web.Tests.RegisteredWebApi;

namespace ContractOne.Web.Tests;

// Behind login: a contract posted to api/contract (its form fields, as the web client sends them) with ordinary
// lines is approved by its add and measured where no measurement pattern is in force (saved and approved at once, with
// its user, balance rows and instalments); purchase requests are browsed
// first/last/next/previous. Each test writes its rows (ids 988xxx, marker cmrt) and removes them at the end.
public class ContractMeasureReleaseTests
{
    private RegisteredWebApi _api = null!;
    private HttpClient _client = null!;

    [OneTimeSetUp]
    public void Start()
    {
        _api = new RegisteredWebApi("web-tests-cmrt", Company);
        _client = _api.AuthorizedClient();
    }

    [OneTimeTearDown]
    public void Stop() => _api.Dispose();

    private static IEnumerable<KeyValuePair<string, string>> Line(int i, string item) => new Dictionary<string, string>
    {
        [$"Lines[{i}].ItemCode"] = item, [$"Lines[{i}].Quantity"] = "2", [$"Lines[{i}].PriceUnit"] = "100", [$"Lines[{i}].LineTotal"] = "200",
        [$"Lines[{i}].BillingType"] = "2", [$"Lines[{i}].MeasureUnitId"] = "UN", [$"Lines[{i}].UsageId"] = "1", [$"Lines[{i}].MeasurementById"] = "3",
        [$"Lines[{i}].InstallmentsTotal"] = "1", [$"Lines[{i}].RecurrenceType"] = "2", [$"Lines[{i}].Installments[0].Sequence"] = "1",
        [$"Lines[{i}].Installments[0].DocTotal"] = "200", [$"Lines[{i}].Installments[0].InstallmentStatusId"] = "1",
        [$"Lines[{i}].Installments[0].BillingTypeId"] = "2", [$"Lines[{i}].Installments[0].DueDate"] = "2091-02-01",
        [$"Lines[{i}].Installments[0].CardCode"] = "C0001", [$"Lines[{i}].Installments[0].ItemCode"] = item
    };

    // the contract's ordinary lines (no initial balance) get their balance, so the active contract is measured on both;
    // with no measurement pattern the measurement is approved by its add, keeps the user of the token, draws both lines'
    // balances and closes their instalments
    [Test]
    public async Task AContractMadeThroughTheApi_IsMeasuredOnItsOrdinaryLines_AndTheMeasurementKeepsItsUser()
    {
        const string contract = "(SELECT \"Id\" FROM \"IV_C1_Contract\" WHERE \"AlternateNumber\" = 'cmrt')";
        const string lines = $"(SELECT \"Id\" FROM \"IV_C1_ContractLine\" WHERE \"ContractId\" IN {contract})";
        const string measurements = $"(SELECT \"Id\" FROM \"IV_C1_Measurement\" WHERE \"ContractId\" IN {contract})";
        try
        {
            Sql("INSERT INTO \"IV_C1_Classification\" (\"Id\",\"Name\",\"TypeId\") VALUES (988001,'cmrt',1);");
            var form = new Dictionary<string, string>
            {
                ["CardCode"] = "C0001", ["CardName"] = "Loja Alfa Ltda", ["Currency"] = "R$", ["ContractTypeId"] = "2", ["ClassificationId"] = "988001",
                ["CompanyId"] = "1", ["GroupNum"] = "1", ["DateStart"] = "2091-01-01", ["DateEnd"] = "2091-12-31", ["DateConclusion"] = "2091-12-31",
                ["DocTotal"] = "400", ["AlternateNumber"] = "cmrt"
            }.Concat(Line(0, "SRV001")).Concat(Line(1, "SRV002"));
            await Json(await _client.PostAsync("api/contract", new FormUrlEncodedContent(form)));
            // its add sends it to approval, which approves it at once where no contract pattern is in force
            Assert.That(Sql($"SELECT \"ContractStatusId\" FROM \"IV_C1_Contract\" WHERE \"Id\" IN {contract}"), Is.EqualTo(2));
            // activated as the add-on's contract manager leaves it ("Ativar" on the approved contract)
            Sql($"UPDATE \"IV_C1_Contract\" SET \"ContractStatusId\" = 4 WHERE \"Id\" IN {contract}");
            int contractId = Convert.ToInt32(Sql(contract));
            var measured = new[] { "SRV001", "SRV002" }.Select(item => new
            {
                ItemCode = item, ContractLineId = Convert.ToInt32(Sql($"SELECT \"Id\" FROM \"IV_C1_ContractLine\" WHERE \"ItemCode\" = '{item}' AND \"Id\" IN {lines}")),
                InstallmentId = Convert.ToInt32(Sql($"SELECT \"Id\" FROM \"IV_C1_Installment\" WHERE \"ItemCode\" = '{item}' AND \"ContractId\" = {contractId}")),
                MeasurementById = 3, MeasurementValue = 1, PriceUnit = 100, LineTotal = 100, MeasurementTotal = 100, BillingType = 2
            }).ToArray();

            int id = (await Json(await _client.PostAsJsonAsync("api/measurement/Add", new
            {
                ContractId = contractId, CardCode = "C0001", CardName = "Loja Alfa Ltda", CreateDate = "2091-01-15", DueDate = "2091-01-30",
                DocTotal = 200, DiscTotal = 0, PayTotal = 200, CompanyId = 1, Lines = measured
            }))).GetInt32();
            Assert.That(Sql($"SELECT COUNT(*) FROM \"IV_C1_MeasurementLine\" WHERE \"MeasurementId\" = {id}"), Is.EqualTo(2L));
            Assert.That(Sql($"SELECT \"UserName\" || \"StatusId\" FROM \"IV_C1_Measurement\" WHERE \"Id\" = {id}"), Is.EqualTo("manager4"));
            Assert.That(Sql($"SELECT COUNT(*) FROM \"IV_C1_ContractLineBalance\" WHERE \"BaseTypeId\" = 6 AND \"BaseId\" = {id} AND \"ContractLineId\" IN {lines}"), Is.EqualTo(2L));
            Assert.That(Sql($"SELECT COUNT(*) FROM \"IV_C1_Installment\" WHERE \"MeasurementId\" = {id} AND \"InstallmentStatusId\" = 2"), Is.EqualTo(2L));
        }
        finally
        {
            Sql($"DELETE FROM \"IV_C1_ApprovalFlow\" WHERE \"PlaceId\" = 3 AND \"DocId\" IN {measurements}; " +
                $"DELETE FROM \"IV_C1_MeasurementHist\" WHERE \"MeasurementId\" IN {measurements}; " +
                $"DELETE FROM \"IV_C1_MeasurementLine\" WHERE \"MeasurementId\" IN {measurements}; DELETE FROM \"IV_C1_Measurement\" WHERE \"Id\" IN {measurements}; " +
                $"DELETE FROM \"IV_C1_ContractLineBalance\" WHERE \"ContractLineId\" IN {lines}; DELETE FROM \"IV_C1_Installment\" WHERE \"ContractLineId\" IN {lines}; " +
                $"DELETE FROM \"IV_C1_ContractLine\" WHERE \"Id\" IN {lines}; DELETE FROM \"IV_C1_ContractHist\" WHERE \"ContractId\" IN {contract}; " +
                "DELETE FROM \"IV_C1_Contract\" WHERE \"AlternateNumber\" = 'cmrt'; " +
                "DELETE FROM \"IV_C1_Classification\" WHERE \"Id\" = 988001");
        }
    }

    // three purchase requests, as the ERP holds them, browsed from the first to the last and back
    [Test]
    public async Task PurchaseRequests_AreBrowsedFirstLastNextAndPrevious()
    {
        try
        {
            Sql("INSERT INTO \"OPRQ\" (\"DocEntry\",\"DocNum\",\"ObjType\",\"DocType\",\"CANCELED\",\"DocStatus\",\"BPLId\",\"DocDate\",\"DocDueDate\",\"ReqDate\",\"Comments\") VALUES " +
                "(988001,988001,'1470000113','I','N','O',1,'2091-01-01','2091-01-10','2091-01-10','cmrt'),(988002,988002,'1470000113','S','N','O',1,'2091-01-01','2091-01-10','2091-01-10','cmrt')," +
                "(988003,988003,'1470000113','I','N','O',1,'2091-01-01','2091-01-10','2091-01-10','cmrt')");
            async Task<int> Browse(string route) =>
                (await Json(await _client.GetAsync($"api/documents/{route}?objType=1470000113"))).GetProperty("Id").GetInt32();

            Assert.That(await Browse("first"), Is.EqualTo(Convert.ToInt32(Sql("SELECT MIN(\"DocEntry\") FROM \"OPRQ\" WHERE \"CANCELED\" = 'N'"))));
            Assert.That(await Browse("last"), Is.EqualTo(Convert.ToInt32(Sql("SELECT MAX(\"DocEntry\") FROM \"OPRQ\" WHERE \"CANCELED\" = 'N'"))));
            Assert.That(await Browse("next/988001"), Is.EqualTo(988002));
            Assert.That(await Browse("previus/988003"), Is.EqualTo(988002));
        }
        finally
        {
            Sql("DELETE FROM \"OPRQ\" WHERE \"DocEntry\" IN (988001, 988002, 988003)");
        }
    }
}
