using System.Text.Json;
using NUnit.Framework;
using static ContractOne.Web.Tests.RegisteredWebApi;

namespace ContractOne.Web.Tests;

// The units of one unit group: the web API started as WebApiTests starts it, a group of one unit and a unit of no
// group written in OUGP, UGP1 and OUOM as the ERP stores them (entries 987101 and 987102), removed at the end.
public class MeasurementUnitByGroupTests
{
    private RegisteredWebApi _api = null!;
    private HttpClient _client = null!;

    [OneTimeSetUp]
    public void Start()
    {
        _api = new RegisteredWebApi("web-tests-unitbygroup", Company);
        _client = _api.AuthorizedClient();
    }

    [OneTimeTearDown]
    public void Stop() => _api.Dispose();

    // a group's units are its own: the unit of no group is not listed
    [Test]
    public async Task UnitsByGroup_ListOnlyTheGroupsUnits()
    {
        try
        {
            Sql("INSERT INTO \"OUOM\" (\"UomEntry\",\"UomCode\",\"UomName\") VALUES (987101,'WMU1','WMU1'),(987102,'WMU2','WMU2'); " +
                "INSERT INTO \"OUGP\" (\"UgpEntry\",\"UgpCode\",\"UgpName\",\"BaseUom\") VALUES (987101,'WMUG','WMUG',987101); " +
                "INSERT INTO \"UGP1\" (\"UgpEntry\",\"UomEntry\",\"BaseQty\",\"AltQty\",\"LineNum\") VALUES (987101,987101,1,1,1)");
            JsonElement units = await Json(await _client.GetAsync("api/measurementUnit/byGroup/987101"));
            Assert.That(units.EnumerateArray().Select(u => u.GetProperty("UomEntry").GetInt32()), Is.EqualTo(new[] { 987101 }));
        }
        finally
        {
            Sql("DELETE FROM \"UGP1\" WHERE \"UgpEntry\" = 987101; DELETE FROM \"OUGP\" WHERE \"UgpEntry\" = 987101; " +
                "DELETE FROM \"OUOM\" WHERE \"UomEntry\" IN (987101, 987102)");
        }
    }
}
