/*
 * Runs the admin API in process and drives it over HTTP. Each test logs in through api-admin/Auth,
 * sends the bearer token on every call, creates connections and services under unique names,
 * checks status codes and message text, and looks rows up by name to prove they were stored,
 * changed or removed. Rows are deleted in finally blocks, services before their connection.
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

// The admin API as its Program builds it (startup, container, JWT, the LiteDB registry), in process, against the
// database and DI API stand-ins. Each test adds its own rows to the registry, under unique names, and deletes them:
// the registry's other rows stay as they are.
public class AdminApiTests
{
    /// <summary>
    /// One host for the whole fixture: created once before the tests and disposed after all of
    /// them, so the tests share its registry.
    /// </summary>
    private WebApplicationFactory<Program> _factory;

    // The program chooses Kestrel on its configured address while its configuration is built, after the factory chose
    // the test server: the test server is chosen again after that, and the rest of the start is the program's own.
    private class AdminFactory : WebApplicationFactory<Program>
    {
        protected override IHost CreateHost(IHostBuilder builder)
        {
            // Of several IServer registrations the container resolves the last one, so this late
            // TestServer wins over the program's Kestrel.
            builder.ConfigureAppConfiguration((_, _) => builder.ConfigureServices(s => s.AddSingleton<IServer, TestServer>()));
            return base.CreateHost(builder);
        }
    }

    [OneTimeSetUp]
    public void Start() => _factory = new AdminFactory();

    [OneTimeTearDown]
    public void Stop() => _factory.Dispose();

    /// <summary>
    /// The "N" format gives 32 hex digits without hyphens, e.g. "admin-tests-service-" plus 32 hex
    /// digits, so each run's rows are told apart by name.
    /// </summary>
    private static string Unique(string prefix) => $"{prefix}-{Guid.NewGuid():N}";

    // an edit (id given) sends no passwords, as the admin screen does when they are not changed
    private static object Connection(string name, string? id = null, string dbPassword = "Manager1") => new
    {
        id, name, serverName = "127.0.0.1:5432", dbName = "SBO_TEST_DEMO", dbUser = "SYSTEM", dbProvider = 1, sapHost = "127.0.0.1",
        sapUserName = "manager", dbPassword = id == null ? dbPassword : null, sapUserPassword = id == null ? "manager" : null
    };

    /// <summary>
    /// The enums go by member name, "CONTRACTONE" and "MANUAL".
    /// </summary>
    private static object Service(string name, int port, string connectionId) => new
    {
        name, host = "http://127.0.0.1", port, serviceConnectionId = connectionId, typeEnum = "CONTRACTONE",
        initializationTypeEnum = "MANUAL"
    };

    private async Task<HttpClient> LogIn()
    {
        HttpClient client = _factory.CreateClient();
        // The login must give 200 or the test stops here; the token is read from the "token"
        // property.
        HttpResponseMessage login = await client.PostAsJsonAsync("api-admin/Auth", new { usuario = "admin", senha = "admin" });
        Assert.That(login.StatusCode, Is.EqualTo(HttpStatusCode.OK));
        string token = (await login.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("token").GetString()!;
        // Set on the default headers, so every later request of this client carries the token.
        client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
        return client;
    }

    private static async Task<string> Add(HttpClient client, string resource, object body)
    {
        HttpResponseMessage created = await client.PostAsJsonAsync($"api-admin/{resource}", body);
        // On a status other than 201 the response body is shown as the failure message.
        Assert.That(created.StatusCode, Is.EqualTo(HttpStatusCode.Created), await created.Content.ReadAsStringAsync());
        return (await created.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("id").GetString()!;
    }

    /// <summary>
    /// The name is put into the query without escaping; the unique names hold only letters, digits
    /// and hyphens, so none is needed.
    /// </summary>
    private static async Task<JsonElement> ListByName(HttpClient client, string resource, string name) =>
        await client.GetFromJsonAsync<JsonElement>($"api-admin/{resource}?nome={name}");

    [Test]
    public async Task Login_GivesATokenTheProtectedEndpointsTake_AndRefusesAWrongPassword()
    {
        HttpClient anonymous = _factory.CreateClient();
        // Without a token the protected endpoint answers 401.
        Assert.That((await anonymous.GetAsync("api-admin/ServiceConnection")).StatusCode, Is.EqualTo(HttpStatusCode.Unauthorized));
        HttpResponseMessage wrong = await anonymous.PostAsJsonAsync("api-admin/Auth", new { usuario = "admin", senha = "wrong" });
        Assert.That(wrong.StatusCode, Is.EqualTo(HttpStatusCode.Unauthorized));

        HttpClient client = await LogIn();
        Assert.That((await client.GetAsync("api-admin/ServiceConnection")).StatusCode, Is.EqualTo(HttpStatusCode.OK));
    }

    [Test]
    public async Task ServiceConnection_IsTestedStoredReadUpdatedAndDeleted()
    {
        HttpClient client = await LogIn();
        string name = Unique("admin-tests-connection");
        // The connection is checked before it is added.
        Assert.That((await client.PatchAsJsonAsync("api-admin/ServiceConnection/testConnection", Connection(name))).StatusCode,
            Is.EqualTo(HttpStatusCode.OK));
        string id = await Add(client, "ServiceConnection", Connection(name));
        try
        {
            JsonElement stored = await client.GetFromJsonAsync<JsonElement>($"api-admin/ServiceConnection/{id}");
            Assert.That(stored.GetProperty("name").GetString(), Is.EqualTo(name));
            // A stored password is read back as an empty string, not as its value.
            Assert.That(stored.GetProperty("dbPassword").GetString(), Is.Empty);

            // an edit that sends no passwords is tested and stored with the stored ones, which stay readable
            name += "-renamed";
            // The edit carries the id and null passwords and must give 204.
            Assert.That((await client.PutAsJsonAsync($"api-admin/ServiceConnection/{id}", Connection(name, id: id))).StatusCode,
                Is.EqualTo(HttpStatusCode.NoContent));
            Assert.That((await client.PatchAsJsonAsync("api-admin/ServiceConnection/testConnection", Connection(name, id: id))).StatusCode,
                Is.EqualTo(HttpStatusCode.OK));
            // Exactly one row under the new name: the edit changed the stored row instead of
            // adding one.
            Assert.That((await ListByName(client, "ServiceConnection", name)).GetArrayLength(), Is.EqualTo(1));
        }
        finally
        {
            // In finally, so the row is deleted even when an assertion above fails; a failing
            // delete then replaces the earlier failure.
            Assert.That((await client.DeleteAsync($"api-admin/ServiceConnection/{id}")).StatusCode, Is.EqualTo(HttpStatusCode.NoContent));
        }
        // Looked up by the renamed name, the one the row had when it was deleted.
        Assert.That((await ListByName(client, "ServiceConnection", name)).GetArrayLength(), Is.Zero);
    }

    [Test]
    public async Task ServiceConnection_ThatCannotLogOnToTheDatabase_IsRefusedBeforeItIsStored()
    {
        HttpClient client = await LogIn();
        string name = Unique("admin-tests-refused");
        // A new connection with a wrong database password; the refusal must mention "banco de
        // dados".
        HttpResponseMessage refused = await client.PostAsJsonAsync("api-admin/ServiceConnection", Connection(name, dbPassword: "wrong"));
        Assert.That(refused.IsSuccessStatusCode, Is.False);
        Assert.That(await refused.Content.ReadAsStringAsync(), Does.Contain("banco de dados"));
        // Nothing was stored under the refused name.
        Assert.That((await ListByName(client, "ServiceConnection", name)).GetArrayLength(), Is.Zero);
    }

    [Test]
    public async Task Service_IsStoredListedUpdatedAndDeleted_AndKeepsItsConnectionFromBeingDeleted()
    {
        HttpClient client = await LogIn();
        string connectionId = await Add(client, "ServiceConnection", Connection(Unique("admin-tests-connection")));
        string name = Unique("admin-tests-service");
        // The port is free when FreePort returns; its listener has already been released.
        int port = FreePort();
        string id = await Add(client, "Service", Service(name, port, connectionId));
        try
        {
            // A connection still used by a service cannot be deleted: 409 Conflict.
            Assert.That((await client.DeleteAsync($"api-admin/ServiceConnection/{connectionId}")).StatusCode, Is.EqualTo(HttpStatusCode.Conflict));

            name += "-renamed";
            Assert.That((await client.PutAsJsonAsync($"api-admin/Service/{id}", Service(name, port, connectionId))).StatusCode,
                Is.EqualTo(HttpStatusCode.NoContent));
            JsonElement listed = await ListByName(client, "Service", name);
            Assert.That(listed.GetArrayLength(), Is.EqualTo(1));
            // The port survives the edit.
            Assert.That(listed[0].GetProperty("port").GetInt32(), Is.EqualTo(port));
        }
        finally
        {
            // The service goes first; its connection is refused deletion while the service uses
            // it.
            Assert.That((await client.DeleteAsync($"api-admin/Service/{id}")).StatusCode, Is.EqualTo(HttpStatusCode.NoContent));
            Assert.That((await client.DeleteAsync($"api-admin/ServiceConnection/{connectionId}")).StatusCode, Is.EqualTo(HttpStatusCode.NoContent));
        }
        Assert.That((await ListByName(client, "Service", name)).GetArrayLength(), Is.Zero);
    }

    [Test]
    public async Task HostTest_RefusesAPortInUse_AndAServiceIsNotAddedOnIt()
    {
        HttpClient client = await LogIn();
        using TcpListener listener = new(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        object host = new { host = "http://127.0.0.1", port };
        // The busy port is reported with a message containing "disponivel".
        HttpResponseMessage busy = await client.PatchAsJsonAsync("api-admin/Service/testarDisponibilidadeHost", host);
        Assert.That(await busy.Content.ReadAsStringAsync(), Does.Contain("disponivel"));
        string name = Unique("admin-tests-busy");
        // The refusal still names the port, though "any" is not a connection id created by these
        // tests.
        HttpResponseMessage refused = await client.PostAsJsonAsync("api-admin/Service", Service(name, port, "any"));
        Assert.That(await refused.Content.ReadAsStringAsync(), Does.Contain("disponivel"));
        Assert.That((await ListByName(client, "Service", name)).GetArrayLength(), Is.Zero);

        // Once the listener stops, the port is free again and the check answers 204.
        listener.Stop();
        Assert.That((await client.PatchAsJsonAsync("api-admin/Service/testarDisponibilidadeHost", host)).StatusCode,
            Is.EqualTo(HttpStatusCode.NoContent));
    }

    /// <summary>
    /// Binds port 0 and reads back the port the OS chose; disposal releases it on return.
    /// </summary>
    private static int FreePort()
    {
        using TcpListener listener = new(IPAddress.Loopback, 0);
        listener.Start();
        return ((IPEndPoint)listener.LocalEndpoint).Port;
    }
}
