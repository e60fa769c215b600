/*
 * Runs the measurement job on the same partial class as the look-up tests, reusing its client,
 * Sql, Json and Refusal helpers. It first seeds a contract fixture with raw SQL, then adds a
 * measurement through the API. An add pointing at a closed instalment must be refused and leave
 * nothing behind, while a valid add must be readable with both lines. The measurement is then
 * approved level by level until its status changes. Cleanup removes what the API created for the
 * contract before the seeded fixture itself.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using NUnit.Framework;

namespace ContractOne.Web.Tests;

// The measurement job behind login, on the fixture of LookUpAndSettingsTests: an active contract with two lines,
// their balances and instalments (instalment 987002 already closed), and a two-level approval pattern for measurements,
// written as the add-on stores them; all removed at the end.
public partial class LookUpAndSettingsTests
{
    /// <summary>
    /// The fixture uses fixed ids from 987001 instead of the marker and runs as one multi-statement
    /// command. Each contract line has a balance of quantity 2 and amount 200 and two instalments
    /// of 100. Instalment 987002 is the only one with status 2 instead of 1. The approval pattern
    /// has sequences N1 and N2, both assigned to the user manager.
    /// </summary>
    private const string MeasurementData =
        "INSERT INTO \"IV_C1_Classification\" (\"Id\",\"Name\",\"TypeId\") VALUES (987001,'wlkt',1);\n" +
        "INSERT INTO \"IV_C1_Contract\" (\"Id\",\"CardCode\",\"CardName\",\"Currency\",\"ContractTypeId\",\"ContractStatusId\",\"CompanyId\",\"ClassificationId\",\"GroupNum\",\"DateAdd\",\"DateStart\",\"DateEnd\",\"DateConclusion\",\"DocTotal\",\"AlternateNumber\") VALUES (987001,'C0001','Loja Alfa Ltda','R$',2,4,1,987001,1,'2091-01-01','2091-01-01','2091-12-31','2091-12-31',400,'wlkt');\n" +
        "INSERT INTO \"IV_C1_ContractLine\" (\"Id\",\"ContractId\",\"LineNum\",\"ItemCode\",\"ItemName\",\"Quantity\",\"PriceUnit\",\"LineTotal\",\"BillingType\",\"MeasureUnitId\",\"UsageId\",\"MeasurementById\",\"QuantityBalance\",\"LineTotalBalance\",\"InstallmentsTotal\") VALUES (987001,987001,0,'SRV001','Servico de manutencao',2,100,200,2,'UN',1,3,2,200,2),(987002,987001,1,'SRV002','Aluguel de sala comercial',2,100,200,2,'UN',1,3,2,200,2);\n" +
        "INSERT INTO \"IV_C1_Installment\" (\"Id\",\"ContractId\",\"ContractLineId\",\"Sequence\",\"DocTotal\",\"InstallmentStatusId\",\"BillingTypeId\",\"DueDate\",\"CardCode\",\"ItemCode\") VALUES (987001,987001,987001,1,100,1,2,'2091-02-01','C0001','SRV001'),(987002,987001,987001,2,100,2,2,'2091-03-01','C0001','SRV001'),(987003,987001,987002,1,100,1,2,'2091-02-01','C0001','SRV002'),(987004,987001,987002,2,100,1,2,'2091-03-01','C0001','SRV002');\n" +
        "INSERT INTO \"IV_C1_ContractLineBalance\" (\"Id\",\"ContractLineId\",\"BaseTypeId\",\"BaseId\",\"QuantityIn\",\"AmountIn\",\"QuantityOut\",\"AmountOut\",\"Quantity\",\"Amount\") VALUES (987001,987001,1,987001,2,200,0,0,2,200),(987002,987002,1,987001,2,200,0,0,2,200);\n" +
        "INSERT INTO \"IV_C1_ApprovalPattern\" (\"Id\",\"CompanyId\",\"PlaceId\",\"IsAuto\",\"HasRange\",\"HasSeq\",\"HasQuery\",\"EffectiveDate\",\"UserName\") VALUES (987001,1,3,0,1,1,0,'2026-01-01','manager');\n" +
        "INSERT INTO \"IV_C1_ApprovalPatternRange\" (\"Id\",\"PatternId\",\"AnyValue\",\"InitialValue\",\"EndValue\",\"ApprovalRangeTypeId\",\"ContractTypeId\") VALUES (987001,987001,1,0,0,0,0);\n" +
        "INSERT INTO \"IV_C1_ApprovalPatternSeq\" (\"Id\",\"RangeId\",\"SeqId\",\"Name\",\"ApproveLowerSequences\") VALUES (987001,987001,1,'N1',0),(987002,987001,2,'N2',0);\n" +
        "INSERT INTO \"IV_C1_ApprovalPatternSeqUser\" (\"Id\",\"SequenceId\",\"UserName\") VALUES (987001,987001,'manager'),(987002,987002,'manager');\n";

    /// <summary>
    /// Children are deleted before their parents: flows, history and lines of every measurement on
    /// contract 987001, whatever ids the API gave them, go before the measurements. Balances,
    /// instalments and lines go before the contract, and sequence users, sequences and the range go
    /// before the pattern.
    /// </summary>
    private const string MeasurementDataRemoval =
        "DELETE FROM \"IV_C1_ApprovalFlow\" WHERE \"PlaceId\" = 3 AND \"DocId\" IN (SELECT \"Id\" FROM \"IV_C1_Measurement\" WHERE \"ContractId\" = 987001);\n" +
        "DELETE FROM \"IV_C1_MeasurementHist\" WHERE \"MeasurementId\" IN (SELECT \"Id\" FROM \"IV_C1_Measurement\" WHERE \"ContractId\" = 987001);\n" +
        "DELETE FROM \"IV_C1_MeasurementLine\" WHERE \"MeasurementId\" IN (SELECT \"Id\" FROM \"IV_C1_Measurement\" WHERE \"ContractId\" = 987001);\n" +
        "DELETE FROM \"IV_C1_Measurement\" WHERE \"ContractId\" = 987001;\n" +
        "DELETE FROM \"IV_C1_ContractLineBalance\" WHERE \"ContractLineId\" IN (987001, 987002);\n" +
        "DELETE FROM \"IV_C1_Installment\" WHERE \"ContractId\" = 987001;\n" +
        "DELETE FROM \"IV_C1_ContractLine\" WHERE \"ContractId\" = 987001;\n" +
        "DELETE FROM \"IV_C1_Contract\" WHERE \"Id\" = 987001;\n" +
        "DELETE FROM \"IV_C1_Classification\" WHERE \"Id\" = 987001;\n" +
        "DELETE FROM \"IV_C1_ApprovalPatternSeqUser\" WHERE \"Id\" IN (987001, 987002);\n" +
        "DELETE FROM \"IV_C1_ApprovalPatternSeq\" WHERE \"Id\" IN (987001, 987002);\n" +
        "DELETE FROM \"IV_C1_ApprovalPatternRange\" WHERE \"Id\" = 987001;\n" +
        "DELETE FROM \"IV_C1_ApprovalPattern\" WHERE \"Id\" = 987001;\n";

    /// <summary>
    /// Two lines of 1 × 100 each, matching DocTotal and PayTotal of 200. Only the first line's
    /// instalment varies, while the second always uses 987003.
    /// </summary>
    private static object MeasurementOf(int firstInstallment) => new
    {
        ContractId = 987001, CardCode = "C0001", CardName = "Loja Alfa Ltda", CreateDate = "2091-01-15", DueDate = "2091-01-30",
        Comments = Marker, DocTotal = 200, DiscTotal = 0, PayTotal = 200, CompanyId = 1,
        Lines = new[]
        {
            new { ItemCode = "SRV001", ContractLineId = 987001, MeasurementById = 3, MeasurementValue = 1, PriceUnit = 100, LineTotal = 100, MeasurementTotal = 100, InstallmentId = firstInstallment, BillingType = 2 },
            new { ItemCode = "SRV002", ContractLineId = 987002, MeasurementById = 3, MeasurementValue = 1, PriceUnit = 100, LineTotal = 100, MeasurementTotal = 100, InstallmentId = 987003, BillingType = 2 }
        }
    };

    // an add refused after its header is written leaves no header; a measurement with two lines is added, read back with
    // both lines, sent to approval and approved at both levels of the pattern
    [Test]
    public async Task Measurement_WithTwoLines_IsAddedReadBackAndApprovedAtBothLevels()
    {
        try
        {
            Sql(MeasurementData);
            // Points the first line at the closed instalment 987002; the refusal detail must name
            // it.
            string refused = await Refusal(await _client.PostAsJsonAsync("api/measurement/Add", MeasurementOf(987002)));
            Assert.That(refused, Does.Contain("987002"));
            // After the refusal, no measurement at all may exist for the contract, so the header
            // written earlier in that add must not remain.
            Assert.That(Strings(await Json(await _client.GetAsync("api/measurement/GetByContractId/987001")), "Id"), Is.Empty);

            // A successful Add answers with the new measurement's id as a bare JSON number.
            int id = (await Json(await _client.PostAsJsonAsync("api/measurement/Add", MeasurementOf(987001)))).GetInt32();
            JsonElement measurement = await Json(await _client.GetAsync($"api/measurement/GetByKey/{id}"));
            Assert.That(Strings(measurement.GetProperty("Lines"), "ItemCode"), Is.EquivalentTo(new[] { "SRV001", "SRV002" }));

            // Each pass expects exactly one pending flow for this measurement, named after the
            // current level, and posts it back to approve it. N2 must only appear once N1 has been
            // approved.
            foreach (string level in new[] { "N1", "N2" })
            {
                JsonElement[] flows = (await Json(await _client.GetAsync("api/approvalFlow/getAllPlaceId/3/1"))).EnumerateArray()
                    .Where(f => f.GetProperty("DocId").GetInt32() == id).ToArray();
                Assert.That(flows.Select(f => f.GetProperty("SeqName").GetString()), Is.EqualTo(new[] { level }));
                await Json(await _client.PostAsJsonAsync("api/approvalFlow/approvalFlow", flows));
            }
            // After both levels are approved, the measurement's status must read 4.
            Assert.That((await Json(await _client.GetAsync($"api/measurement/GetByKey/{id}"))).GetProperty("StatusId").GetInt32(), Is.EqualTo(4));
        }
        finally
        {
            Sql(MeasurementDataRemoval);
        }
    }
}
