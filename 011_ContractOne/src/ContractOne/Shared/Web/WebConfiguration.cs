/*
 * Configures the hosted web app: it loads appsettings, sets up the Windows-service host, and picks
 * Kestrel endpoints from a Service record that the caller builds out of configuration. It also
 * keeps a process-wide service session id in a static field that is set once and read later. For
 * SSL hosts, the certificate arrives as a base64 payload and is written to a temporary file for
 * Kestrel to load.
 */
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Security;
using ContractOne.Shared.Web.Admin.Models;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Server.Kestrel.Https;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;

namespace ContractOne.Shared.Web;

public class WebConfiguration
{
    public struct SharedSettings
    {
        public static string ContractOneAdminHost = "ContractOneAdminHost";
        public static string ContractOneAdminPort = "ContractOneAdminPort";
    }

    public static string Production = "Production";
    public static string Development = "Development";

    public static string ServiceIdExeArgumentName = "registered_service_id";
    /// <summary>
    /// Shared by every caller in the process, and null until SetCurrentServiceSessionId runs.
    /// </summary>
    private static string _currentServiceSessionId;

    public static void SetCurrentServiceSessionId(string? serviceId)
    {
        _currentServiceSessionId = serviceId;
    }

    public static string GetCurrentServiceSessionId()
    {
        return _currentServiceSessionId;
    }

    public static void ConfigureAppSettings(IConfigurationBuilder builder)
    {
        // appsettings.json is required, so startup fails without it, and it reloads when the file
        // changes.
        builder.AddJsonFile("appsettings.json", false, true);
    }

    public static void ConfigureApplicationAsWindowsService(IHostBuilder host,
        Func<IConfiguration, Service> configureKestrelUrlsAction,
        Action<IWebHostBuilder> configureWebHostBuilderAction = null)
    {
        // The caller's own web-host changes run first, before configuration and Kestrel are set
        // up.
        host.ConfigureWebHost(webHostCtx =>
        {
            if (configureWebHostBuilderAction != null)
            {                
                configureWebHostBuilderAction(webHostCtx);
            }

            webHostCtx.ConfigureAppConfiguration(config =>
            {
                // Builds the configuration early so that the secret and the Service record can be
                // read while the host is still being configured.
                var configuration = config.Build();
                // HS256 needs a key of at least 32 bytes: the settings carry it.
                SecuritySettings.TokenSecret = configuration["SecuritySettings:TokenSecret"] ?? SecuritySettings.TokenSecret;
                // The callback decides the host, port and SSL settings, and its result is used
                // without a null check.
                var service = configureKestrelUrlsAction(configuration);
                if (service.UseSsl)
                {
                    // With SSL, the server listens on every interface at the Service port, so Port
                    // must have a value; the host name is not used on this path.
                    webHostCtx.ConfigureKestrel(listemOption =>
                    {
                        listemOption.ListenAnyIP(service.Port.Value, opt =>
                        {
                            var path = GetFileSsl(service);
                            // A blank password becomes null, so a certificate without a password
                            // still loads.
                            var senha = string.IsNullOrWhiteSpace(service.CertificadoPassword) ? null : service.CertificadoPassword;
                            opt.UseHttps(path, senha);
                            // UseHttps has read the certificate and its key from the file, so the
                            // file goes now.
                            File.Delete(path);
                        });
                    });
                }
                else
                {
                    // Without SSL, the listening URL comes entirely from FullHostUrl.
                    webHostCtx.UseKestrel().UseUrls(service.FullHostUrl());
                }
            });
        }).UseWindowsService();
    }

    private static string GetFileSsl(Service service)
    {
        var certificado = service.Certificado.Base64ToMemory();
        // A fresh GUID prefix keeps repeated runs from sharing a file name, for example
        // <guid>_site.pfx in the temp folder.
        var path = Path.Combine(Path.GetTempPath(), $"{Guid.NewGuid()}_{service.CertificadoFileName}");
        if (File.Exists(path))
        {
            File.Delete(path);
        }

        File.WriteAllBytes(path, certificado.ToArray());
        return path;
    }
}
