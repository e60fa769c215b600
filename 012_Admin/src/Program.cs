/*
 * Entry point that either manages the Windows services from the command line or runs the admin web
 * host. The arguments are joined and searched for --uninstall, --install and --open-contract in
 * that order; otherwise the host is built with Startup and configured to run as a Windows service
 * on the host and port from the shared settings. Service control goes through SC in hidden
 * processes that are never awaited, so the 1.5-second sleeps are the only spacing between steps.
 * Any exception is rethrown wrapped in ExceptionWithLog.
 */
using ContractOne.Shared.Web;
using ContractOne.Shared.Web.Admin;
using ContractOne.Shared.Web.Admin.Models;
using ContractOne.Shared.Web.Exceptions;

public class Program
{
    public static void Main(string[] args)
    {
        try
        {
            // Args are joined with no separator, so flags match as substrings; for example, the
            // args "--" and "install" join into "--install" and trigger installation.
            string? argumentos = string.Concat(args);
            ConfigurationBuilder builder = new();
            WebConfiguration.ConfigureAppSettings(builder);
            IConfiguration config = builder.Build();

            if (argumentos.Contains("--uninstall"))
            {
                StopServices();
                Thread.Sleep(1500);

                UninstallServices();
            }
            else if (argumentos.Contains("--install"))
            {
                // The reinstall runs stop, delete, create, start, so any active service is removed
                // before it is created again.
                StopServices();
                Thread.Sleep(1500);

                UninstallServices();
                Thread.Sleep(1500);
                InstallServices();
                Thread.Sleep(1500);
                StartServices();
            }
            else if (argumentos.Contains("--open-contract"))
            {
                // Opens the browser at the configured admin URL and then exits without starting
                // the web host.
                ContractOne.Domain.ProcessHelper.OpenBrowser(GetKestrelHostingUrl(config).FullHostUrl());
            }
            else
                CreateHostBuilder(args).Build().Run();
        }
        catch (Exception exception)
        {
            throw new ExceptionWithLog(exception.Message, exception);
        }
    }

    private static void StopServices()
    {
        // Only the services the helper reports as active are stopped, each by its own SC process.
        List<System.ServiceProcess.ServiceController> activeServices = WindowServiceHelper.GetActiveServices();

        foreach (System.ServiceProcess.ServiceController s in activeServices)
        {
            System.Diagnostics.ProcessStartInfo startInfo = new("SC", "stop " + s.ServiceName)
            {
                WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden,
                UseShellExecute = true
            };
            System.Diagnostics.Process.Start(startInfo);
        }
    }

    private static void InstallServices()
    {
        // Only the admin service definition is created.
        List<ServiceDefinition> serviceDefinitions = new()
        {
            ContractOneAdminService.Definition
        };

        foreach (ServiceDefinition serviceDefinition in serviceDefinitions)
        {
            // SC expects "depend= name" with a space after the equals sign; the option is left out
            // entirely when no dependency is set.
            string dependency = string.IsNullOrWhiteSpace(serviceDefinition.ServiceDependencyName)
            ? string.Empty
            : $"depend= {serviceDefinition.ServiceDependencyName}";

            // With name N, path P, arguments A and display name D, this produces: create N
            // binPath= "P A" DisplayName= "D", followed by the options and any dependency.
            string createServiceArguments = $"create {serviceDefinition?.ServiceName} " +
            $"binPath= \"{serviceDefinition?.ExeServicePath} {serviceDefinition?.Arguments}\" " +
            $"DisplayName= \"{serviceDefinition?.ViewName}\" {serviceDefinition?.Options} {dependency} ";

            // Only service creation requests elevation through runas; the stop, delete and start
            // calls run with the current rights.
            System.Diagnostics.ProcessStartInfo startInfo = new("SC", createServiceArguments)
            {
                WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden,
                UseShellExecute = true,
                Verb = "runas"
            };
            System.Diagnostics.Process.Start(startInfo);
        }
    }

    private static void UninstallServices()
    {
        // KillServices runs before the active services are listed and deleted.
        WindowServiceHelper.KillServices();

        List<System.ServiceProcess.ServiceController> activeServices = WindowServiceHelper.GetActiveServices();

        foreach (System.ServiceProcess.ServiceController s in activeServices)
        {
            System.Diagnostics.ProcessStartInfo startInfo = new("SC", "delete " + s.ServiceName)
            {
                WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden,
                UseShellExecute = true
            };
            System.Diagnostics.Process.Start(startInfo);
        }
    }

    private static void StartServices()
    {
        List<System.ServiceProcess.ServiceController> activeServices = WindowServiceHelper.GetActiveServices();
        foreach (System.ServiceProcess.ServiceController s in activeServices)
        {
            System.Diagnostics.ProcessStartInfo startInfo = new("SC", "start " + s.ServiceName)
            {
                WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden,
                UseShellExecute = true
            };
            System.Diagnostics.Process.Start(startInfo);
        }
    }

    public static IHostBuilder CreateHostBuilder(string[] args)
    {
        IHostBuilder hostBuilder = Host.CreateDefaultBuilder(args)
                               .ConfigureAppConfiguration(x =>
                               {
                                   WebConfiguration.ConfigureAppSettings(x);
                                   // The base path is set to the executable's folder, so settings
                                   // are found even when the process starts as a service from a
                                   // different working directory.
                                   x.SetBasePath(AppDomain.CurrentDomain.BaseDirectory);
                               })
                               .ConfigureWebHostDefaults(webBuilder =>
                               {
                                   webBuilder.UseStartup<ContractOne.Admin.Startup>();
                               });

        // The executing assembly's name is used as the service name for log configuration.
        string serviceName = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name!;
        LogConfiguration.Configure(serviceName);

        // GetKestrelHostingUrl is passed as a method group and is not called here.
        WebConfiguration.ConfigureApplicationAsWindowsService(hostBuilder, GetKestrelHostingUrl);

        return hostBuilder;
    }

    private static Service GetKestrelHostingUrl(IConfiguration configurationRoot)
    {
        string? hostName = configurationRoot.GetValue(typeof(string), WebConfiguration.SharedSettings.ContractOneAdminHost)?.ToString();
        // A missing port becomes an empty string, and Convert.ToInt32 on "" throws a
        // FormatException; a missing host stays null.
        object portValue = configurationRoot.GetValue(typeof(string), WebConfiguration.SharedSettings.ContractOneAdminPort) ?? string.Empty;

        return new()
        {
            Host = hostName,
            Port = Convert.ToInt32(portValue)
        };
    }
}
