using NUnit.Framework;
using static ContractOne.Web.Tests.RegisteredWebApi;

namespace ContractOne.Web.Tests;

// Behind login: a provider contract's provisioned down payment cancelled as the web client cancels it
// (api/contractDownPayment/Cancel), its ERP down payment (ODPO 989001) closed and a closed credit-note line (RPC1) based on
// entry 989001. The test writes its rows (ids 989001, marker dpct) and removes them at the end.
public class DownPaymentCancelTests
{
    private RegisteredWebApi _api = null!;
    private HttpClient _client = null!;

    [OneTimeSetUp]
    public void Start()
    {
        _api = new RegisteredWebApi("web-tests-dpct", Company);
        _client = _api.AuthorizedClient();
    }

    [OneTimeTearDown]
    public void Stop() => _api.Dispose();

    // a credit note of a purchase invoice (BaseType 18) of the same entry leaves the down payment standing: refused;
    // one of the down payment itself (BaseType 204) cancels it
    [Test]
    public async Task ADownPaymentIsCancelled_OnlyByACreditNoteBasedOnTheDownPayment()
    {
        try
        {
            Sql("INSERT INTO \"IV_C1_Contract\" (\"Id\",\"ContractTypeId\",\"ContractStatusId\",\"CardCode\",\"CompanyId\",\"AlternateNumber\") VALUES (989001,1,4,'F0001',1,'dpct'); " +
                "INSERT INTO \"IV_C1_ContractDownPayment\" (\"Id\",\"ContractId\",\"CardCode\",\"DueDate\",\"StatusId\",\"PreInvoiceStatusId\",\"DocEntry\",\"DocTotal\",\"CompanyId\",\"GroupCode\") " +
                "VALUES (989001,989001,'F0001',CURRENT_DATE,7,0,989001,50,1,1); " +
                "INSERT INTO \"ODPO\" (\"DocEntry\",\"DocNum\",\"CardCode\",\"DocStatus\",\"DocTotal\",\"PaidSum\") VALUES (989001,989001,'F0001','C',50,50); " +
                "INSERT INTO \"ORPC\" (\"DocEntry\",\"DocNum\",\"CardCode\",\"DocStatus\",\"DocTotal\") VALUES (989001,989001,'F0001','C',80); " +
                "INSERT INTO \"RPC1\" (\"DocEntry\",\"LineNum\",\"ItemCode\",\"BaseType\",\"BaseEntry\",\"BaseLine\",\"LineStatus\",\"Quantity\",\"Price\",\"LineTotal\") " +
                "VALUES (989001,0,'SRV001',18,989001,0,'C',1,80,80)");
            Assert.That((await _client.DeleteAsync("api/contractDownPayment/Cancel/989001")).IsSuccessStatusCode, Is.False);
            Assert.That(Sql("SELECT \"StatusId\" FROM \"IV_C1_ContractDownPayment\" WHERE \"Id\" = 989001"), Is.EqualTo(7));

            Sql("UPDATE \"RPC1\" SET \"BaseType\" = 204 WHERE \"DocEntry\" = 989001");
            Assert.That((await Json(await _client.DeleteAsync("api/contractDownPayment/Cancel/989001"))).GetBoolean(), Is.True);
            Assert.That(Sql("SELECT \"StatusId\" FROM \"IV_C1_ContractDownPayment\" WHERE \"Id\" = 989001"), Is.EqualTo(5));
        }
        finally
        {
            Sql("DELETE FROM \"RPC1\" WHERE \"DocEntry\" = 989001; DELETE FROM \"ORPC\" WHERE \"DocEntry\" = 989001; DELETE FROM \"ODPO\" WHERE \"DocEntry\" = 989001; " +
                "DELETE FROM \"IV_C1_ContractDownPayment\" WHERE \"Id\" = 989001; DELETE FROM \"IV_C1_Contract\" WHERE \"Id\" = 989001");
        }
    }
}
