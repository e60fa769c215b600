/*
 * Calls job endpoints that need a bearer token and checks their results against rows written
 * straight into the company's schema. The tests share one RegisteredWebApi on Company. Each test
 * inserts its rows with Sql, calls the API through an authorized client and deletes the rows in
 * finally, child rows before their parents. Every IV_C1_Setting value a test changes is read first
 * and written back in finally. The billing test runs its own host on the same registered service,
 * so that settings changed before its first request are the ones that host reads.
 */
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

// The webfix jobs behind login (the instalment billing's invoice total among them): the web API started
// as WebApiTests starts it, a token with the claims TokenHelper puts in one. Each test writes its rows (ids 986xxx,
// project WFXT) and removes them at the end.
public class WebFixJobsTests
{
    /// <summary>
    /// Assigned in Start before any test runs.
    /// </summary>
    private RegisteredWebApi _api = null!;
    /// <summary>
    /// Also names the log folder deleted on dispose.
    /// </summary>
    private const string ServiceName = "web-tests-webfix";

    [OneTimeSetUp]
    public void Start() => _api = new RegisteredWebApi(ServiceName, Company);

    [OneTimeTearDown]
    public void Stop() => _api.Dispose();

    // [JDT1][T9] (a table and its alias) reaches the database as two names; the extract reads the project's journal
    // lines against its budget lines in the DimensionProject dimension
    [Test]
    public async Task WorkPlanExtract_ReadsTheProjectsJournalLinesAgainstItsBudget()
    {
        HttpClient client = _api.AuthorizedClient();
        // The current project dimension is kept so that finally can write it back.
        object dimension = Sql("SELECT \"DimensionProject\" FROM \"IV_C1_Setting\"")!;
        try
        {
            // Dimension 2 is set so that cost centres WFXT1 and WFXT2 (DimCode 2) belong to it.
            // The three journal lines use OcrCode2 to point at them: a 300 debit, a 500 debit and
            // a 100 credit, all in November 2090.
            Sql("UPDATE \"IV_C1_Setting\" SET \"DimensionProject\" = 2; " +
                "INSERT INTO \"OPRJ\" (\"PrjCode\",\"PrjName\",\"Active\") VALUES ('WFXT','webfix obra','Y'); " +
                "INSERT INTO \"OCCT\" (\"CctCode\",\"CctName\") VALUES ('WFXT','webfix materiais'); " +
                "INSERT INTO \"OPRC\" (\"PrcCode\",\"PrcName\",\"DimCode\",\"Active\",\"CCTypeCode\") VALUES ('WFXT1','Cimento',2,'Y','WFXT'),('WFXT2','Pedreiros',2,'Y','WFXT'); " +
                "INSERT INTO \"JDT1\" (\"TransId\",\"Line_ID\",\"Account\",\"ShortName\",\"Debit\",\"Credit\",\"RefDate\",\"Project\",\"LineMemo\",\"OcrCode2\") VALUES " +
                "(986001,0,'1.1','1.1',300,0,'2090-11-10','WFXT','cimento','WFXT1'),(986002,0,'1.1','1.1',500,0,'2090-11-20','WFXT','obra','WFXT2'),(986002,1,'2.1','2.1',0,100,'2090-11-20','WFXT','estorno','WFXT2')");
            // Json fails the test unless the add succeeds. The budget approves 1000 for WFXT1 and
            // 2000 for WFXT2.
            await Json(await client.PostAsJsonAsync("api/budget/add", new
            {
                Name = "webfix", Canceled = "N", PrjCode = "WFXT", PrjName = "webfix obra", OcrCode = "WFXT1",
                Lines = new[] { new { CostCenter = "WFXT1", ApprovedValue = 1000m }, new { CostCenter = "WFXT2", ApprovedValue = 2000m } }
            }));

            // The range covers November 2090, so all three journal lines fall inside it.
            JsonElement extract = await Json(await client.PostAsJsonAsync("api/b1/workplan/extract",
                new { PrjCode = "WFXT", StartDate = "2090-11-01", EndDate = "2090-11-30" }));
            // Each journal line, the credit included, comes back as one line.
            Assert.That(extract.GetProperty("Lines").GetArrayLength(), Is.EqualTo(3));
            // The budget total: 1000 + 2000 = 3000.
            Assert.That(extract.GetProperty("PreviusBalance").GetDecimal(), Is.EqualTo(3000m));
            // 300 + 500 debits = 800; the 100 credit line does not lower it.
            Assert.That(extract.GetProperty("Realized").GetDecimal(), Is.EqualTo(800m));
        }
        finally
        {
            // Budget lines go before their budget header. The dimension is written back from the
            // value read at the start, its text put straight into the statement.
            Sql("DELETE FROM \"IV_C1_BudgetWorkLine\" WHERE \"BudgetId\" IN (SELECT \"Id\" FROM \"IV_C1_BudgetWork\" WHERE \"PrjCode\" = 'WFXT'); " +
                "DELETE FROM \"IV_C1_BudgetWork\" WHERE \"PrjCode\" = 'WFXT'; DELETE FROM \"JDT1\" WHERE \"TransId\" IN (986001, 986002); " +
                "DELETE FROM \"OPRC\" WHERE \"PrcCode\" IN ('WFXT1','WFXT2'); DELETE FROM \"OCCT\" WHERE \"CctCode\" = 'WFXT'; " +
                $"DELETE FROM \"OPRJ\" WHERE \"PrjCode\" = 'WFXT'; UPDATE \"IV_C1_Setting\" SET \"DimensionProject\" = {dimension}");
        }
    }

    // the contract service's refusals name the contract asked for
    [Test]
    public async Task AContractNotFound_IsRefusedNamingItsId()
    {
        // No test writes contract 986999, so the lookup cannot find it.
        HttpResponseMessage response = await _api.AuthorizedClient().GetAsync("api/contract/986999");
        Assert.That(response.IsSuccessStatusCode, Is.False);
        // The refusal must end with the asked id in brackets.
        Assert.That(JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement.GetProperty("detail").GetString(),
            Does.EndWith("[986999]"));
    }

    /// <summary>
    /// Shared rows, run as one command: a classification, contract 986001 for C0001 with a total of
    /// 200, one line of 2 units at 100, one instalment of 100 due 2091-02-01, and a line balance of
    /// 2 units and 200. The contract's CompanyId is 1 here; the billing test swaps it for its own
    /// company row.
    /// </summary>
    private const string ContractData =
        "INSERT INTO \"IV_C1_Classification\" (\"Id\",\"Name\",\"TypeId\") VALUES (986001,'webfix',1);\n" +
        "INSERT INTO \"IV_C1_Contract\" (\"Id\",\"CardCode\",\"CardName\",\"Currency\",\"ContractTypeId\",\"ContractStatusId\",\"CompanyId\",\"ClassificationId\",\"GroupNum\",\"DateAdd\",\"DateStart\",\"DateEnd\",\"DateConclusion\",\"DocTotal\",\"AlternateNumber\") VALUES (986001,'C0001','Loja Alfa Ltda','R$',2,4,1,986001,1,'2091-01-01','2091-01-01','2091-12-31','2091-12-31',200,'webfix');\n" +
        "INSERT INTO \"IV_C1_ContractLine\" (\"Id\",\"ContractId\",\"LineNum\",\"ItemCode\",\"ItemName\",\"Quantity\",\"PriceUnit\",\"LineTotal\",\"BillingType\",\"MeasureUnitId\",\"UsageId\",\"MeasurementById\",\"QuantityBalance\",\"LineTotalBalance\",\"InstallmentsTotal\") VALUES (986001,986001,0,'SRV001','Servico de manutencao',2,100,200,2,'UN',1,3,2,200,2);\n" +
        "INSERT INTO \"IV_C1_Installment\" (\"Id\",\"ContractId\",\"ContractLineId\",\"Sequence\",\"DocTotal\",\"InstallmentStatusId\",\"BillingTypeId\",\"DueDate\",\"CardCode\",\"ItemCode\") VALUES (986001,986001,986001,1,100,1,2,'2091-02-01','C0001','SRV001');\n" +
        "INSERT INTO \"IV_C1_ContractLineBalance\" (\"Id\",\"ContractLineId\",\"BaseTypeId\",\"BaseId\",\"QuantityIn\",\"AmountIn\",\"QuantityOut\",\"AmountOut\",\"Quantity\",\"Amount\") VALUES (986001,986001,1,986001,2,200,0,0,2,200);\n";

    // a measurement's attachment sent in base64 is stored with its bytes and read back
    [Test]
    public async Task AMeasurementsAttachment_IsStoredWithItsBytesAndReadBack()
    {
        // This test's client, carrying a bearer token.
        HttpClient client = _api.AuthorizedClient();
        // The base64 of the literal's UTF-8 bytes, later compared with what is read back.
        string file = Convert.ToBase64String("webfix attachment"u8.ToArray());
        try
        {
            // a measurement is added under an approval pattern of its place (without one, the add's approval check failed
            // 'Medição Nº [..] não encontrada' here)
            Sql(ContractData +
                "INSERT INTO \"IV_C1_ApprovalPattern\" (\"Id\",\"CompanyId\",\"PlaceId\",\"IsAuto\",\"HasRange\",\"HasSeq\",\"HasQuery\",\"EffectiveDate\",\"UserName\") VALUES (986001,1,3,0,1,1,0,'2026-01-01','manager');\n" +
                "INSERT INTO \"IV_C1_ApprovalPatternRange\" (\"Id\",\"PatternId\",\"AnyValue\",\"InitialValue\",\"EndValue\",\"ApprovalRangeTypeId\",\"ContractTypeId\") VALUES (986001,986001,1,0,0,0,0);\n" +
                "INSERT INTO \"IV_C1_ApprovalPatternSeq\" (\"Id\",\"RangeId\",\"SeqId\",\"Name\",\"ApproveLowerSequences\") VALUES (986001,986001,1,'N1',0);\n" +
                "INSERT INTO \"IV_C1_ApprovalPatternSeqUser\" (\"Id\",\"SequenceId\",\"UserName\") VALUES (986001,986001,'manager');\n");
            int id = (await Json(await client.PostAsJsonAsync("api/measurement/Add", new
            {
                ContractId = 986001, CardCode = "C0001", CardName = "Loja Alfa Ltda", CreateDate = "2091-01-15", DueDate = "2091-01-30", CompanyId = 1,
                DocTotal = 100, DiscTotal = 0, PayTotal = 100,
                Lines = new[] { new { ItemCode = "SRV001", ContractLineId = 986001, MeasurementById = 3, MeasurementValue = 1, PriceUnit = 100,
                    LineTotal = 100, MeasurementTotal = 100, InstallmentId = 986001, BillingType = 2 } },
                Documents = new[] { new { TypeDocumentId = 1, Description = "Nota fiscal", NeedAttach = true, Received = true,
                    Attachments = new[] { new { FileName = "nota.txt", ExtensionFile = ".txt", FileBase64String = file } } } }
            }))).GetInt32();

            // A POST with no body; the document id and place go in the query string.
            JsonElement documents = await Json(await client.PostAsync($"api/DocumentAttachments/DocumentAttachments?docId={id}&place=9", null));
            // The first document's first attachment gives the archive row that holds the file.
            int archiveId = documents[0].GetProperty("Attachments")[0].GetProperty("ArchiveId").GetInt32();
            JsonElement archive = await Json(await client.GetAsync($"api/DocumentAttachments/GetDocumentAttachment/{archiveId}"));
            // The stored file must come back as the same base64 text, so the bytes were kept
            // unchanged.
            Assert.That(archive.GetProperty("File").GetString(), Is.EqualTo(file));
        }
        finally
        {
            // Subqueries kept as constant text and placed inside the deletes below.
            const string measurements = "(SELECT \"Id\" FROM \"IV_C1_Measurement\" WHERE \"ContractId\" = 986001)";
            const string documents = $"(SELECT \"Id\" FROM \"IV_C1_MeasurementDocument\" WHERE \"MeasurementId\" IN {measurements})";
            // Archives are found through their attach rows, so they are deleted before those rows.
            // Then documents, place-3 approval flows, history, lines and the measurement go, then
            // the contract rows, and last the approval pattern rows, each child before its parent.
            Sql($"DELETE FROM \"IV_C1_Archive\" WHERE \"Id\" IN (SELECT \"ArchiveId\" FROM \"IV_C1_MeasurementDocumentAttach\" WHERE \"MeasurementDocumentId\" IN {documents}); " +
                $"DELETE FROM \"IV_C1_MeasurementDocumentAttach\" WHERE \"MeasurementDocumentId\" IN {documents}; " +
                $"DELETE FROM \"IV_C1_MeasurementDocument\" WHERE \"MeasurementId\" IN {measurements}; " +
                $"DELETE FROM \"IV_C1_ApprovalFlow\" WHERE \"PlaceId\" = 3 AND \"DocId\" IN {measurements}; " +
                $"DELETE FROM \"IV_C1_MeasurementHist\" WHERE \"MeasurementId\" IN {measurements}; " +
                $"DELETE FROM \"IV_C1_MeasurementLine\" WHERE \"MeasurementId\" IN {measurements}; " +
                "DELETE FROM \"IV_C1_Measurement\" WHERE \"ContractId\" = 986001; DELETE FROM \"IV_C1_ContractLineBalance\" WHERE \"ContractLineId\" = 986001; " +
                "DELETE FROM \"IV_C1_Installment\" WHERE \"ContractId\" = 986001; DELETE FROM \"IV_C1_ContractLine\" WHERE \"ContractId\" = 986001; " +
                "DELETE FROM \"IV_C1_Contract\" WHERE \"Id\" = 986001; DELETE FROM \"IV_C1_Classification\" WHERE \"Id\" = 986001; " +
                "DELETE FROM \"IV_C1_ApprovalPatternSeqUser\" WHERE \"Id\" = 986001; DELETE FROM \"IV_C1_ApprovalPatternSeq\" WHERE \"Id\" = 986001; " +
                "DELETE FROM \"IV_C1_ApprovalPatternRange\" WHERE \"Id\" = 986001; DELETE FROM \"IV_C1_ApprovalPattern\" WHERE \"Id\" = 986001");
        }
    }

    // a released instalment's sales order (its line sent with the total and no price) is billed to an invoice of that total,
    // through the Service Layer (its settings are read once per host: a host of its own)
    [Test]
    public async Task ABilledInstalmentsInvoice_TotalsTheInstalment()
    {
        // Sql returns only the first value, so both settings are joined into one text with '|'.
        // COALESCE turns a null server into an empty string.
        object settings = Sql("SELECT \"UseServiceLayer\" || '|' || COALESCE(\"ServiceLayerServer\", '') FROM \"IV_C1_Setting\"")!;
        // kept[0] holds UseServiceLayer and kept[1] holds the server, or empty.
        string[] kept = settings.ToString()!.Split('|');
        // Next excludes its upper bound, so the id falls in 9000..9998 and is used for the company
        // source row.
        int companyId = Random.Shared.Next(9000, 9999);
        // A second host on the already registered service; disposing it does not delete the
        // registry rows, which _api owns.
        using var factory = new RegisteredWebApi.WebFactory(_api.ServiceId);
        // The static overload builds a token-bearing client for this factory.
        HttpClient client = RegisteredWebApi.AuthorizedClient(factory);
        try
        {
            // Turns on the Service Layer and adds a company source with an encrypted password.
            // Replace rewrites the contract's values prefix so the contract uses that company. One
            // apportionment gives 100% of the line to the same company.
            Sql("UPDATE \"IV_C1_Setting\" SET \"UseServiceLayer\" = 1, \"ServiceLayerServer\" = 'https://127.0.0.1:50000/b1s/v1/'; " +
                "INSERT INTO \"IV_C1_CompanySource\" (\"Id\",\"CompanyDb\",\"CompanyName\",\"UserName\",\"Password\",\"BusinessPlaceId\",\"Default\",\"IsCcc\") " +
                $"VALUES ({companyId}, '{Company}', 'webfix', 'manager', '{CryptoHelper.EncryptString("manager")}', 1, 0, 0); " +
                ContractData.Replace("(986001,'C0001','Loja Alfa Ltda','R$',2,4,1,", $"(986001,'C0001','Loja Alfa Ltda','R$',2,4,{companyId},") +
                "INSERT INTO \"IV_C1_Apportionment\" (\"Id\",\"EffectiveDate\",\"ContractId\",\"LineNum\",\"ContractLineId\",\"ItemCode\",\"PriceUnit\",\"CardCode\",\"CardName\",\"Percentage\",\"Quantity\",\"Value\",\"CompanyId\",\"Usages\",\"WhsCode\") " +
                $"VALUES (986001,'2026-01-01',986001,0,986001,'SRV001',100,'C0001','Loja Alfa Ltda',100,2,200,{companyId},1,'01')");

            // An empty result array counts as success; otherwise the whole answer is printed.
            JsonElement release = await Json(await client.PostAsJsonAsync("api/Installment/release", new { InstallmentIds = new[] { 986001 } }));
            Assert.That(release.GetProperty("result").GetArrayLength(), Is.Zero, release.ToString());
            // The release is expected to write one measurement apportionment for the instalment,
            // and its id is read here.
            object apportionment = Sql("SELECT \"Id\" FROM \"IV_C1_MeasurementApportionment\" WHERE \"InstallmentId\" = 986001")!;
            // Billing is asked by apportionment id, and its DocEntry then points at the invoice.
            await Json(await client.PostAsJsonAsync("api/Installment/bill", new { MeasurementApportionmentIds = new[] { apportionment } }));
            // The invoice total must be the instalment's 100, not the line's 200.
            Assert.That(Sql($"SELECT I.\"DocTotal\" FROM \"OINV\" I JOIN \"IV_C1_MeasurementApportionment\" A ON A.\"DocEntry\" = I.\"DocEntry\" WHERE A.\"Id\" = {apportionment}"),
                Is.EqualTo(100m));
        }
        finally
        {
            // One fragment used both inside subselects and as "DELETE FROM ... WHERE".
            const string apportionments = "FROM \"IV_C1_MeasurementApportionment\" WHERE \"ContractId\" = 986001";
            // Invoice and sales order rows are found through the apportionments, so they are
            // deleted first. The settings are written back last, and NULLIF turns an empty server
            // back into NULL.
            Sql($"DELETE FROM \"INV1\" WHERE \"DocEntry\" IN (SELECT \"DocEntry\" {apportionments}); DELETE FROM \"OINV\" WHERE \"DocEntry\" IN (SELECT \"DocEntry\" {apportionments}); " +
                $"DELETE FROM \"RDR1\" WHERE \"DocEntry\" IN (SELECT \"SalesOrderDocEntry\" {apportionments}); DELETE FROM \"ORDR\" WHERE \"DocEntry\" IN (SELECT \"SalesOrderDocEntry\" {apportionments}); " +
                $"DELETE {apportionments}; DELETE FROM \"IV_C1_Apportionment\" WHERE \"ContractId\" = 986001; " +
                "DELETE FROM \"IV_C1_BillingLine\" WHERE \"ContractId\" = 986001; DELETE FROM \"IV_C1_Billing\" WHERE \"ContractId\" = 986001; " +
                "DELETE FROM \"IV_C1_MeasurementHist\" WHERE \"MeasurementId\" IN (SELECT \"Id\" FROM \"IV_C1_Measurement\" WHERE \"ContractId\" = 986001); " +
                "DELETE FROM \"IV_C1_MeasurementLine\" WHERE \"MeasurementId\" IN (SELECT \"Id\" FROM \"IV_C1_Measurement\" WHERE \"ContractId\" = 986001); " +
                "DELETE FROM \"IV_C1_Measurement\" WHERE \"ContractId\" = 986001; DELETE FROM \"IV_C1_ContractLineBalance\" WHERE \"ContractLineId\" = 986001; " +
                "DELETE FROM \"IV_C1_Installment\" WHERE \"ContractId\" = 986001; DELETE FROM \"IV_C1_ContractLine\" WHERE \"ContractId\" = 986001; " +
                "DELETE FROM \"IV_C1_Contract\" WHERE \"Id\" = 986001; DELETE FROM \"IV_C1_Classification\" WHERE \"Id\" = 986001; " +
                $"DELETE FROM \"IV_C1_CompanySource\" WHERE \"Id\" = {companyId}; " +
                $"UPDATE \"IV_C1_Setting\" SET \"UseServiceLayer\" = {kept[0]}, \"ServiceLayerServer\" = NULLIF('{kept[1]}', '')");
        }
    }
}
