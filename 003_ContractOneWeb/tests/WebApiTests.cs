/*
 * Runs the web API in process and checks what it answers with and without login. One
 * RegisteredWebApi is built before the tests and disposed after them, so every test here shares
 * one registered service and one host through its Factory. A client from Factory.CreateClient
 * carries no token, while AuthorizedClient adds a bearer token. The start-failure test builds its
 * own WebFactory on an id that was never registered. The custom language test writes through the
 * API and reads the rows back to check that a key stored twice keeps a single row.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using ContractOne.Domain;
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

namespace ContractOne.Web.Tests;

// The web API as its Program.Main starts it (--registered_service_id, the service and its connection read from the
// LiteDB registry, startup, container, JWT), in process, against the database and DI API stand-ins. The set-up
// registers a connection and a service in the registry as the admin API stores them, and deletes them at the end.
public class WebApiTests
{
    /// <summary>
    /// Set in Start and disposed in Stop, so all tests reuse the same registry rows and host.
    /// </summary>
    private RegisteredWebApi _api;
    /// <summary>
    /// Also names the log folder that RegisteredWebApi.Dispose deletes.
    /// </summary>
    private const string ServiceName = "web-tests";

    [OneTimeSetUp]
    public void Start() => _api = new RegisteredWebApi(ServiceName);

    [OneTimeTearDown]
    public void Stop() => _api.Dispose();

    /// <summary>
    /// Only the password varies, so the two login tests differ in nothing else.
    /// </summary>
    private static FormUrlEncodedContent Login(string password) =>
        new(new Dictionary<string, string> { ["userName"] = "manager", ["password"] = password });

    [Test]
    public async Task AnEndpointWithoutLogin_AnswersWithTheCompanysRows()
    {
        // No Authorization header is set, so this checks that the currencies endpoint needs no
        // login.
        HttpResponseMessage response = await _api.Factory.CreateClient().GetAsync("api/currencies");
        Assert.That(response.StatusCode, Is.EqualTo(HttpStatusCode.OK), await response.Content.ReadAsStringAsync());
        // A length above zero needs the company to hold at least one currency row.
        Assert.That((await response.Content.ReadFromJsonAsync<JsonElement>()).GetArrayLength(), Is.GreaterThan(0));
    }

    [Test]
    public void Start_WithAServiceTheRegistryDoesNotHold_FailsNamingIt()
    {
        // A fresh Guid matches no registered service, so the registry lookup during start fails.
        string unknown = Guid.NewGuid().ToString();
        using RegisteredWebApi.WebFactory factory = new(unknown);
        // Creating the client is what runs Program.Main, so the start failure is thrown here, and
        // its message must hold the id in brackets.
        Assert.That(() => factory.CreateClient(), Throws.Exception.With.Message.Contains($"[{unknown}]"));
    }

    [Test]
    public async Task AProtectedEndpoint_RefusesARequestWithoutAToken()
    {
        // A client without a bearer token, so the answer must be 401.
        HttpResponseMessage response = await _api.Factory.CreateClient().GetAsync("api/recurrenceType");
        Assert.That(response.StatusCode, Is.EqualTo(HttpStatusCode.Unauthorized));
    }

    [Test]
    public async Task Login_OfTheCompanysUser_EndsAtTheLicenceChecksRefusal()
    {
        // The right password passes the credential check, so the 500 comes from the licence check,
        // named in the problem-details "detail".
        HttpResponseMessage response = await _api.Factory.CreateClient().PostAsync("api/security/token", Login("manager"));
        string body = await response.Content.ReadAsStringAsync();
        Assert.That(response.StatusCode, Is.EqualTo(HttpStatusCode.InternalServerError), body);
        Assert.That(JsonDocument.Parse(body).RootElement.GetProperty("detail").GetString(), Does.Contain("licença"));
    }

    [Test]
    public async Task Login_WithAWrongPassword_IsRefusedBeforeTheLicenceCheck()
    {
        // The detail is exactly "Invalid credentials" and does not mention the licence, which
        // shows that the credential check runs first.
        HttpResponseMessage response = await _api.Factory.CreateClient().PostAsync("api/security/token", Login("wrong"));
        string body = await response.Content.ReadAsStringAsync();
        Assert.That(response.StatusCode, Is.EqualTo(HttpStatusCode.InternalServerError), body);
        Assert.That(JsonDocument.Parse(body).RootElement.GetProperty("detail").GetString(), Is.EqualTo("Invalid credentials"));
    }

    // a write needs login: a key stored again keeps its row and takes the new text; the row is removed by its id
    [Test]
    public async Task CustomLanguage_IsAddedOverwrittenByItsKeyAndRemoved()
    {
        HttpClient client = _api.AuthorizedClient();
        // Eight hex characters of a new Guid keep the key unique per run, so rows from earlier
        // runs do not match.
        string key = "webtests" + Guid.NewGuid().ToString("N")[..8];
        // The same write without a token must be refused before anything is stored.
        Assert.That((await _api.Factory.CreateClient().PostAsJsonAsync("api/CustomLanguage", new { Key = key, Value = "first", Locale = "pt-BR" })).StatusCode,
            Is.EqualTo(HttpStatusCode.Unauthorized));
        // Storing the same key twice, the second time with "second", must overwrite the first row
        // rather than add another.
        foreach (string value in new[] { "first", "second" })
            Assert.That((await client.PostAsJsonAsync("api/CustomLanguage", new { Key = key, Value = value, Locale = "pt-BR" })).StatusCode,
                Is.EqualTo(HttpStatusCode.OK));
        // Only this run's key is kept, and exactly one row holding "second" must remain.
        JsonElement[] rows = (await client.GetFromJsonAsync<JsonElement>("api/CustomLanguage"))!
            .EnumerateArray().Where(r => r.GetProperty("Key").GetString() == key).ToArray();
        Assert.That(rows.Select(r => r.GetProperty("Value").GetString()), Is.EqualTo(new[] { "second" }));
        // The formatted endpoint returns the locale's keys as JSON pairs, so the new text shows up
        // as "key":"second".
        Assert.That(await client.GetStringAsync("api/CustomLanguage/Formated/pt-BR"), Does.Contain($"\"{key}\":\"second\""));

        // The row read back, with its id, is sent as the DELETE body, because removal goes by id.
        HttpRequestMessage remove = new(HttpMethod.Delete, "api/CustomLanguage") { Content = JsonContent.Create(rows[0]) };
        Assert.That((await client.SendAsync(remove)).StatusCode, Is.EqualTo(HttpStatusCode.OK));
        Assert.That(await client.GetStringAsync("api/CustomLanguage/Formated/pt-BR"), Does.Not.Contain(key));
    }
}
