/*
 * Holds the Windows service registration for the admin web host: service name, display name,
 * executable path and automatic start option.
 */
using System.ServiceProcess;

namespace ContractOne.Shared.Web.Admin;

public class ContractOneAdminService
{
    public static ServiceDefinition Definition = new ServiceDefinition
    {
        ServiceName = WindowServiceHelper.ServiceNamePrefix + "_" + nameof(ContractOneAdminService),
        ViewName = "Contract Web Admin - [Servidor Web]",
        ExeServicePath = GetExeServicePath(),
        Options = "start= auto",
    };

    private static string GetExeServicePath()
    {
        return AppDomain.CurrentDomain.BaseDirectory + @"\ContractOne.Admin.exe";
    }
}
