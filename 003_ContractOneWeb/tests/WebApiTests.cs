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
    private WebApplicationFactory<Program> _factory;
    private string _connectionId, _serviceId;
    private const string ServiceName = "web-tests";

    // No CreateHostBuilder: the factory runs Program.Main, its host configuration given as Main's arguments, in the
    // environment `dotnet run` gives it (Production). Main chooses Kestrel on the service's address while its
    // configuration is built, after the factory chose the test server: the test server is chosen again once all
    // services are registered.
    private class WebFactory(string serviceId) : WebApplicationFactory<Program>
    {
        protected override IHostBuilder? CreateHostBuilder() => null;

        protected override IHost CreateHost(IHostBuilder builder)
        {
            builder.ConfigureHostConfiguration(c => c.AddInMemoryCollection(
                new Dictionary<string, string?> { ["registered_service_id"] = serviceId }));
            builder.UseEnvironment(Environments.Production);
            builder.ConfigureContainer<IServiceCollection>((_, s) => s.AddSingleton<IServer, TestServer>());
            return base.CreateHost(builder);
        }
    }

    [OneTimeSetUp]
    public void Start()
    {
        Environment.SetEnvironmentVariable("PGHOST", Environment.GetEnvironmentVariable("PGHOST") ?? "127.0.0.1");
        Environment.SetEnvironmentVariable("PGPORT", Environment.GetEnvironmentVariable("PGPORT") ?? "30015");
        _connectionId = Guid.NewGuid().ToString();
        _serviceId = Guid.NewGuid().ToString();
        using (var db = LiteDbHelper.GetDatabase())
        {
            db.GetCollection<ServiceConnection>().Insert(new ServiceConnection
            {
                Id = _connectionId, Name = ServiceName, ServerName = "127.0.0.1:5432", DBName = "SBO_TEST_DEMO",
                DBUser = "SYSTEM", DBPassword = CryptoHelper.EncryptString("Manager1"), DBProvider = 1, SAPHost = "127.0.0.1",
                SAPUserName = "manager", SAPUserPassword = CryptoHelper.EncryptString("manager")
            });
            db.GetCollection<Service>().Insert(new Service
            {
                Id = _serviceId, Name = ServiceName, Host = "http://127.0.0.1", Port = 5020,
                ServiceConnectionId = _connectionId, CreationDate = DateTime.Now
            });
        }
        _factory = new WebFactory(_serviceId);
    }

    [OneTimeTearDown]
    public void Stop()
    {
        _factory.Dispose();
        using var db = LiteDbHelper.GetDatabase();
        db.GetCollection<Service>().Delete(_serviceId);
        db.GetCollection<ServiceConnection>().Delete(_connectionId);
        if (Directory.Exists(LogConfiguration.GetLogPathBy(ServiceName)))
            Directory.Delete(LogConfiguration.GetLogPathBy(ServiceName), true);
    }

    private static FormUrlEncodedContent Login(string password) =>
        new(new Dictionary<string, string> { ["userName"] = "manager", ["password"] = password });

    [Test]
    public async Task AnEndpointWithoutLogin_AnswersWithTheCompanysRows()
    {
        HttpResponseMessage response = await _factory.CreateClient().GetAsync("api/currencies");
        Assert.That(response.StatusCode, Is.EqualTo(HttpStatusCode.OK), await response.Content.ReadAsStringAsync());
        Assert.That((await response.Content.ReadFromJsonAsync<JsonElement>()).GetArrayLength(), Is.GreaterThan(0));
    }

    [Test]
    public void Start_WithAServiceTheRegistryDoesNotHold_FailsNamingIt()
    {
        string unknown = Guid.NewGuid().ToString();
        using WebFactory factory = new(unknown);
        Assert.That(() => factory.CreateClient(), Throws.Exception.With.Message.Contains($"[{unknown}]"));
    }

    [Test]
    public async Task AProtectedEndpoint_RefusesARequestWithoutAToken()
    {
        HttpResponseMessage response = await _factory.CreateClient().GetAsync("api/recurrenceType");
        Assert.That(response.StatusCode, Is.EqualTo(HttpStatusCode.Unauthorized));
    }

    [Test]
    public async Task Login_OfTheCompanysUser_EndsAtTheLicenceChecksRefusal()
    {
        HttpResponseMessage response = await _factory.CreateClient().PostAsync("api/security/token", Login("manager"));
        string body = await response.Content.ReadAsStringAsync();
        Assert.That(response.StatusCode, Is.EqualTo(HttpStatusCode.InternalServerError), body);
        Assert.That(JsonDocument.Parse(body).RootElement.GetProperty("detail").GetString(), Does.Contain("licença"));
    }

    [Test]
    public async Task Login_WithAWrongPassword_IsRefusedBeforeTheLicenceCheck()
    {
        HttpResponseMessage response = await _factory.CreateClient().PostAsync("api/security/token", Login("wrong"));
        string body = await response.Content.ReadAsStringAsync();
        Assert.That(response.StatusCode, Is.EqualTo(HttpStatusCode.InternalServerError), body);
        Assert.That(JsonDocument.Parse(body).RootElement.GetProperty("detail").GetString(), Is.EqualTo("Invalid credentials"));
    }

    // a write without login: a key stored again keeps its row and takes the new text; the row is removed by its id
    [Test]
    public async Task CustomLanguage_IsAddedOverwrittenByItsKeyAndRemoved()
    {
        HttpClient client = _factory.CreateClient();
        string key = "webtests" + Guid.NewGuid().ToString("N")[..8];
        foreach (string value in new[] { "first", "second" })
            Assert.That((await client.PostAsJsonAsync("api/CustomLanguage", new { Key = key, Value = value, Locale = "pt-BR" })).StatusCode,
                Is.EqualTo(HttpStatusCode.OK));
        JsonElement[] rows = (await client.GetFromJsonAsync<JsonElement>("api/CustomLanguage"))!
            .EnumerateArray().Where(r => r.GetProperty("Key").GetString() == key).ToArray();
        Assert.That(rows.Select(r => r.GetProperty("Value").GetString()), Is.EqualTo(new[] { "second" }));
        Assert.That(await client.GetStringAsync("api/CustomLanguage/Formated/pt-BR"), Does.Contain($"\"{key}\":\"second\""));

        HttpRequestMessage remove = new(HttpMethod.Delete, "api/CustomLanguage") { Content = JsonContent.Create(rows[0]) };
        Assert.That((await client.SendAsync(remove)).StatusCode, Is.EqualTo(HttpStatusCode.OK));
        Assert.That(await client.GetStringAsync("api/CustomLanguage/Formated/pt-BR"), Does.Not.Contain(key));
    }
}
