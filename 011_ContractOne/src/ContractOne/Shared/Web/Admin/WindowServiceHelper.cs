/*
 * Drives the Windows service manager for the ContractOneWeb services and checks Windows logons for
 * the admin API. Start and Stop block until the service reaches the wanted state, and the
 * standalone uninstall stops each running service before removing it with sc.
 * AuthenticateAdminUser adds an Administrators check on top of the logon that AuthenticateUser
 * makes, and both fall back to the LocalAdmin settings when not on Windows.
 */
using System.Diagnostics;
using System.Net;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.ServiceProcess;
using ContractOne.Shared.Web.Exceptions;
using Microsoft.Extensions.Configuration;

namespace ContractOne.Shared.Web.Admin;

/// <summary>
/// Windows service manager and Windows logon checks. Off Windows there is no service manager:
/// no service counts as installed, and the logon is checked against the LocalAdmin settings of
/// appsettings.json.
/// </summary>
public static class WindowServiceHelper
{
    /// <summary>
    /// GetActiveServices keeps the services whose names start with this, ignoring case.
    /// </summary>
    public const string ServiceNamePrefix = "ContractOneWeb";
    private const string ServiceExeName = "ContractOne.Web";
    /// <summary>
    /// WaitForStatus throws a System.ServiceProcess.TimeoutException when the state is not reached
    /// within this time.
    /// </summary>
    private static readonly TimeSpan StatusTimeout = TimeSpan.FromSeconds(30);

    public static List<ServiceController> GetActiveServices()
    {
        // No OS check here, unlike IsServiceInstalled: the caller must run on Windows, where
        // ServiceController works.
        return ServiceController.GetServices()
            .Where(s => s.ServiceName.StartsWith(ServiceNamePrefix, StringComparison.InvariantCultureIgnoreCase))
            .ToList();
    }

    public static bool IsServiceInstalled(string serviceName)
    {
        if (!OperatingSystem.IsWindows())
            return false;
        return ServiceController.GetServices().Any(s => s.ServiceName.Equals(serviceName, StringComparison.InvariantCultureIgnoreCase));
    }

    public static ServiceController GetWindowService(string serviceName)
    {
        // The constructor does not check that the service exists; an unknown name fails only when
        // Status, Start or Stop is used.
        return new ServiceController(serviceName);
    }

    public static void StartService(string serviceName)
    {
        var service = GetWindowService(serviceName);
        // Start only sends the request; the wait makes the call return once the service runs.
        service.Start();
        service.WaitForStatus(ServiceControllerStatus.Running, StatusTimeout);
    }

    public static void StopService(string serviceName)
    {
        var service = GetWindowService(serviceName);
        service.Stop();
        service.WaitForStatus(ServiceControllerStatus.Stopped, StatusTimeout);
    }

    /// <summary>
    /// Stops each service that is running, then removes it with sc delete.
    /// </summary>
    public static void UinstallStandAlone(List<ServiceDefinition> definitions)
    {
        foreach (var definition in definitions)
        {
            var service = GetWindowService(definition.ServiceName);
            // Any state other than Stopped, e.g. Running or StartPending, leads to a stop before
            // the delete.
            if (service.Status != ServiceControllerStatus.Stopped)
                StopService(definition.ServiceName);

            // Verb "runas" works only with UseShellExecute true and asks Windows to run sc
            // elevated, because deleting a service needs administrator rights.
            var process = Process.Start(new ProcessStartInfo("SC", "delete " + definition.ServiceName)
            {
                WindowStyle = ProcessWindowStyle.Hidden,
                UseShellExecute = true,
                Verb = "runas",
            });
            // Waiting makes the deletions run one after another, each finished before the next
            // service is handled.
            process!.WaitForExit();
        }
    }

    /// <summary>
    /// Ends the processes of the web services, so that sc delete does not wait for them.
    /// </summary>
    public static void KillServices()
    {
        foreach (var process in Process.GetProcessesByName(ServiceExeName))
        {
            // Skips the current process, so a caller that is itself ContractOne.Web survives;
            // Kill(true) also ends the child processes.
            if (process.Id != Environment.ProcessId)
                process.Kill(true);
        }
    }

    /// <summary>
    /// The account must log on and belong to the Administrators group.
    /// </summary>
    public static void AuthenticateAdminUser(string username, string password)
    {
        // Off Windows only the LocalAdmin user and password are checked; there is no group check.
        if (!OperatingSystem.IsWindows())
        {
            AuthenticateUser(username, password);
            return;
        }

        // The identity is kept only for the role check and is disposed at the end of the method.
        using var identity = LogonWindowsUser(username, password);
        if (!new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator))
            throw new ProblemDetailsException($"O usuário [{username}] não é administrador do windows!", HttpStatusCode.Unauthorized);
    }

    public static void AuthenticateUser(string username, string password)
    {
        if (OperatingSystem.IsWindows())
        {
            // Only the successful logon matters here, so the identity is disposed at once.
            LogonWindowsUser(username, password).Dispose();
            return;
        }

        // The configuration is built again on each call, so edits to appsettings.json apply to the
        // next login.
        var config = new ConfigurationBuilder();
        WebConfiguration.ConfigureAppSettings(config);
        var settings = config.Build().GetSection("LocalAdmin");
        // An empty or missing LocalAdmin:User refuses every login; the user name ignores case, the
        // password must match exactly.
        if (string.IsNullOrEmpty(settings["User"])
            || !string.Equals(settings["User"], username, StringComparison.InvariantCultureIgnoreCase)
            || settings["Password"] != password)
        {
            throw new ProblemDetailsException("Usuário ou senha do windows inválidos!", HttpStatusCode.Unauthorized);
        }
    }

    private static WindowsIdentity LogonWindowsUser(string username, string password)
    {
        // Accepts "DOMAIN\user"; without a domain the local machine is used.
        var parts = username.Split('\\');
        var domain = parts.Length > 1 ? parts[0] : ".";
        var user = parts[parts.Length - 1];
        // A wrong password or unknown account makes LogonUser return false, which is reported as
        // 401.
        if (!LogonUser(user, domain, password, LOGON32_LOGON_NETWORK, LOGON32_PROVIDER_DEFAULT, out var token))
            throw new ProblemDetailsException("Usuário ou senha do windows inválidos!", HttpStatusCode.Unauthorized);
        try
        {
            // WindowsIdentity keeps its own duplicate of the token, so the handle can be closed in
            // the finally block.
            return new WindowsIdentity(token);
        }
        finally
        {
            CloseHandle(token);
        }
    }

    /// <summary>
    /// Win32 values for LogonUser: a network logon checks the password without an interactive
    /// session, with the default provider.
    /// </summary>
    private const int LOGON32_LOGON_NETWORK = 3;
    private const int LOGON32_PROVIDER_DEFAULT = 0;

    [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
    private static extern bool LogonUser(string lpszUsername, string lpszDomain, string lpszPassword,
        int dwLogonType, int dwLogonProvider, out IntPtr phToken);

    [DllImport("kernel32.dll", SetLastError = true)]
    private static extern bool CloseHandle(IntPtr handle);
}
