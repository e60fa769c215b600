using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using ContractOne.Shared.Web.Admin.Models;
using ContractOne.Shared.Web.Admin.Repositories;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using NUnit.Framework;

namespace ContractOne.Web.Tests;

// The web API started as WebApiTests starts it, on a service registered with SSL and a certificate (a self-signed one
// with a password, stored as the admin API stores it: Base64, its file name and password); the registry rows are
// removed at the end.
public class SslServiceStartTests
{
    // Kestrel's listen options, which load the service's certificate, are built: no copy of the certificate is left in
    // the temporary folder
    [Test]
    public void AStartWithSsl_LeavesNoCertificateFile()
    {
        string fileName = $"web-tests-ssl-{Guid.NewGuid()}.pfx";
        using var key = RSA.Create(2048);
        using X509Certificate2 certificate = new CertificateRequest("CN=127.0.0.1", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1)
            .CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddDays(1));
        using var api = new RegisteredWebApi("web-tests-ssl");
        using (var db = LiteDbHelper.GetDatabase())
        {
            var services = db.GetCollection<Service>();
            Service service = services.FindById(api.ServiceId);
            service.UseSsl = true;
            service.Certificado = Convert.ToBase64String(certificate.Export(X509ContentType.Pfx, "web-tests"));
            service.CertificadoFileName = fileName;
            service.CertificadoPassword = "web-tests";
            services.Update(service);
        }

        _ = api.Factory.Services.GetRequiredService<IOptions<KestrelServerOptions>>().Value;

        Assert.That(Directory.GetFiles(Path.GetTempPath(), $"*_{fileName}"), Is.Empty);
    }
}
