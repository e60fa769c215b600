using System.Net.Http.Headers;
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

// A connection and a service registered in the LiteDB registry as the admin API stores them, and the web API started
// on them in process by its Program.Main; Dispose stops it and deletes both (and the service's log folder).
internal sealed class RegisteredWebApi : IDisposable
{
    private readonly string _serviceName, _connectionId = Guid.NewGuid().ToString();
    public string ServiceId { get; } = Guid.NewGuid().ToString();
    public WebApplicationFactory<Program> Factory { get; }

    public RegisteredWebApi(string serviceName, string dbName = "SBO_TEST_DEMO")
    {
        _serviceName = serviceName;
        Environment.SetEnvironmentVariable("PGHOST", Environment.GetEnvironmentVariable("PGHOST") ?? "127.0.0.1");
        Environment.SetEnvironmentVariable("PGPORT", Environment.GetEnvironmentVariable("PGPORT") ?? "30015");
        using (var db = LiteDbHelper.GetDatabase())
        {
            db.GetCollection<ServiceConnection>().Insert(new ServiceConnection
            {
                Id = _connectionId, Name = serviceName, ServerName = "127.0.0.1:5432", DBName = dbName,
                DBUser = "SYSTEM", DBPassword = CryptoHelper.EncryptString("Manager1"), DBProvider = 1, SAPHost = "127.0.0.1",
                SAPUserName = "manager", SAPUserPassword = CryptoHelper.EncryptString("manager")
            });
            db.GetCollection<Service>().Insert(new Service
            {
                Id = ServiceId, Name = serviceName, Host = "http://127.0.0.1", Port = 5020,
                ServiceConnectionId = _connectionId, CreationDate = DateTime.Now
            });
        }
        Factory = new WebFactory(ServiceId);
    }

    // the company the tests run on (C1_TEST_COMPANY, else SBO_TEST_DEMO)
    public static readonly string Company = Environment.GetEnvironmentVariable("C1_TEST_COMPANY") ?? "SBO_TEST_DEMO";

    // a statement run straight on the company's schema; its first value
    public static object? Sql(string sql)
    {
        using var connection = new NpgsqlConnection("Host=127.0.0.1;Port=5432;Username=SYSTEM;Password=Manager1;Database=SYSTEM");
        connection.Open();
        using var command = new NpgsqlCommand($"SET search_path TO \"{Company}\"; {sql}", connection);
        return command.ExecuteScalar();
    }

    // the answer's JSON, the answer refused unless it is a success
    public static async Task<JsonElement> Json(HttpResponseMessage response)
    {
        string body = await response.Content.ReadAsStringAsync();
        Assert.That(response.IsSuccessStatusCode, body);
        return body.Length == 0 ? default : JsonDocument.Parse(body).RootElement.Clone();
    }

    // the client of the company's user, with the token its login would give (the login itself ends at the licence refusal)
    public static HttpClient AuthorizedClient(WebApplicationFactory<Program> factory)
    {
        HttpClient client = factory.CreateClient();
        string token = TokenHelper.GenerateToken(new UserClaims
            { UserId = 1, UserName = "manager", UserFullName = "Manager", Password = CryptoHelper.EncryptString("manager") });
        client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
        return client;
    }

    public HttpClient AuthorizedClient() => AuthorizedClient(Factory);

    public void Dispose()
    {
        Factory.Dispose();
        using var db = LiteDbHelper.GetDatabase();
        db.GetCollection<Service>().Delete(ServiceId);
        db.GetCollection<ServiceConnection>().Delete(_connectionId);
        if (Directory.Exists(LogConfiguration.GetLogPathBy(_serviceName)))
            Directory.Delete(LogConfiguration.GetLogPathBy(_serviceName), true);
    }

    // No CreateHostBuilder: the factory runs Program.Main, its host configuration given as Main's arguments, in the
    // environment `dotnet run` gives it (Production). Main chooses Kestrel on the service's address while its
    // configuration is built, after the factory chose the test server: the test server is chosen again once all
    // services are registered.
    internal class WebFactory(string serviceId) : WebApplicationFactory<Program>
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
}
