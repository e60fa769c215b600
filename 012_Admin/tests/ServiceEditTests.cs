/*
 * Checks through the admin API that editing a service keeps its creation date and that a service
 * without a host is refused with 409. Each test logs in for a bearer token; the edit test first
 * adds a connection and a service on a free port, then deletes both in finally.
 */
using System.Net;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Net.Sockets;
using System.Text.Json;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using NUnit.Framework;

namespace ContractOne.Admin.Tests;

// Editing a service through the admin API: the request carries no creation date, the stored one stays.
public class ServiceEditTests
{
    /// <summary>
    /// One host for the fixture, created before the tests and disposed after them.
    /// </summary>
    private WebApplicationFactory<Program> _factory;

    /// <summary>
    /// Registers TestServer from the configuration callback, as in AdminApiTests, so it comes after
    /// the program's Kestrel and is the server used.
    /// </summary>
    private class AdminFactory : WebApplicationFactory<Program>
    {
        protected override IHost CreateHost(IHostBuilder builder)
        {
            builder.ConfigureAppConfiguration((_, _) => builder.ConfigureServices(s => s.AddSingleton<IServer, TestServer>()));
            return base.CreateHost(builder);
        }
    }

    [OneTimeSetUp]
    public void Start() => _factory = new AdminFactory();

    [OneTimeTearDown]
    public void Stop() => _factory.Dispose();

    private async Task<HttpClient> LoggedInClient()
    {
        HttpClient client = _factory.CreateClient();
        // The login status is not checked; a failed login shows up below as a missing "token"
        // property.
        HttpResponseMessage login = await client.PostAsJsonAsync("api-admin/Auth", new { usuario = "admin", senha = "admin" });
        client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer",
            (await login.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("token").GetString());
        return client;
    }

    [Test]
    public async Task AnEditedService_KeepsItsCreationDate()
    {
        HttpClient client = await LoggedInClient();
        string name = $"admin-tests-edit-{Guid.NewGuid():N}";
        // The connection is added without checking the status; its id comes from the response
        // body.
        string connectionId = (await (await client.PostAsJsonAsync("api-admin/ServiceConnection", new
        {
            name, serverName = "127.0.0.1:5432", dbName = "SBO_TEST_DEMO", dbUser = "SYSTEM", dbPassword = "Manager1", dbProvider = 1,
            sapHost = "127.0.0.1", sapUserName = "manager", sapUserPassword = "manager"
        })).Content.ReadFromJsonAsync<JsonElement>()).GetProperty("id").GetString()!;
        using TcpListener free = new(IPAddress.Loopback, 0);
        // The port is taken from the OS and released again before the service is added, so the
        // API's host check finds it free.
        free.Start();
        int port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        // Captures port and connectionId; only the name differs between the add and the edit.
        object Service(string serviceName) => new
        {
            name = serviceName, host = "http://127.0.0.1", port, serviceConnectionId = connectionId, typeEnum = "CONTRACTONE",
            initializationTypeEnum = "MANUAL"
        };
        JsonElement added = await (await client.PostAsJsonAsync("api-admin/Service", Service(name))).Content.ReadFromJsonAsync<JsonElement>();
        string id = added.GetProperty("id").GetString()!;
        try
        {
            // The edit body has no creationDate; the stored one must survive.
            Assert.That((await client.PutAsJsonAsync($"api-admin/Service/{id}", Service(name + "-renamed"))).StatusCode,
                Is.EqualTo(HttpStatusCode.NoContent));
            // The unique name makes this the only match, so [0] is the edited service.
            JsonElement edited = (await client.GetFromJsonAsync<JsonElement>($"api-admin/Service?nome={name}-renamed"))[0];
            // LiteDB stores dates to the millisecond, so the stored date may differ from the one
            // the add returned below a millisecond.
            Assert.That(edited.GetProperty("creationDate").GetDateTime(), Is.EqualTo(added.GetProperty("creationDate").GetDateTime())
                .Within(TimeSpan.FromMilliseconds(1)));
        }
        finally
        {
            // The results are not checked; the service goes first because its connection cannot be
            // deleted while in use.
            await client.DeleteAsync($"api-admin/Service/{id}");
            await client.DeleteAsync($"api-admin/ServiceConnection/{connectionId}");
        }
    }

    // a service sent without a host is refused by the validation, not by a server error
    [Test]
    public async Task AServiceWithoutAHost_IsRefusedByTheValidation()
    {
        HttpClient client = await LoggedInClient();
        // Neither host nor serviceConnectionId is sent; the expected answer is 409, with the body
        // as the failure message.
        HttpResponseMessage response = await client.PostAsJsonAsync("api-admin/Service",
            new { name = $"admin-tests-nohost-{Guid.NewGuid():N}", port = 1, typeEnum = "CONTRACTONE", initializationTypeEnum = "MANUAL" });
        Assert.That(response.StatusCode, Is.EqualTo(HttpStatusCode.Conflict), await response.Content.ReadAsStringAsync());
    }
}
