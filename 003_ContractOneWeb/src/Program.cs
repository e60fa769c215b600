/*
 * Builds and runs the web host with Startup, after registering the SAP HANA ADO.NET factory and
 * handing the Windows-service setup to WebConfiguration along with GetKestrelHostingUrl. That
 * method reads the service session id from configuration, loads the matching service record and
 * configures logging under its name before returning it. Failures in both places are rethrown as
 * ExceptionWithLog.
 */
using System;
using ContractOne.Shared.Web;
using ContractOne.Shared.Web.Admin.Models;
using ContractOne.Shared.Web.Admin.Repositories;
using ContractOne.Shared.Web.Exceptions;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

namespace ContractOne.Web;

public class Program {
    public static void Main(string[] args) {
        // linq2db's SapHana.Native provider looks the HANA client up among the registered factories.
        System.Data.Common.DbProviderFactories.RegisterFactory("Sap.Data.Hana", Sap.Data.Hana.HanaFactory.Instance);
        try {
            // The rethrown exception carries the original's full text, stack trace included, as
            // its message, but it passes on the original's inner exception rather than the
            // original itself.
            CreateHostBuilder(args).Build().Run();
        }
        catch (Exception ex) {
            // Esse throw vai para o log windowservice
            throw new ExceptionWithLog(ex.ToString(), ex.InnerException);
        }
    }

    public static IHostBuilder CreateHostBuilder(string[] args) {
        var builder = Host
            .CreateDefaultBuilder(args)
            .ConfigureAppConfiguration(x => {
                WebConfiguration.ConfigureAppSettings(x);
                x.SetBasePath(AppDomain.CurrentDomain.BaseDirectory);
            })
            .ConfigureWebHostDefaults(webBuilder => webBuilder.UseStartup<Startup>());
        WebConfiguration.ConfigureApplicationAsWindowsService(builder, GetKestrelHostingUrl, null);

        return builder;
    }

    private static Service GetKestrelHostingUrl(IConfiguration config) {
        try {
            // The session id is stored before the lookup because the lookup reads it back from
            // WebConfiguration.
            WebConfiguration.SetCurrentServiceSessionId(config[WebConfiguration.ServiceIdExeArgumentName]);
            var lastSericeInstance =
                WindowServiceRepository.GetOnlyServiceBy(WebConfiguration.GetCurrentServiceSessionId());
            LogConfiguration.Configure(lastSericeInstance.Name);
            return lastSericeInstance;
        }
        catch (Exception ex) {
            throw new ExceptionWithLog(ex.ToString(), ex.InnerException);
        }
    }
}
