/*
 * Sets up log4net in code for one service: its log goes to Logs/<service>/<service>.log next to
 * the admin database, rolled by size. Configure replaces every root appender, so calling it again
 * redirects the log instead of doubling it.
 */
using log4net;
using log4net.Appender;
using log4net.Layout;
using log4net.Repository.Hierarchy;

namespace ContractOne.Shared.Web;

/// <summary>
/// log4net set up in code: one rolling file per service, in a folder named after the service
/// beside the admin database.
/// </summary>
public class LogConfiguration
{
    public static string GetLogPathBy(string serviceName)
    {
        // E.g. a database at C:\Data\admin.db gives C:\Data\Logs\<service>; a null service name
        // gives C:\Data\Logs.
        var root = Path.GetDirectoryName(LiteDbConfiguration.GetContractWebAdminDatabasePath());
        return Path.Combine(root, "Logs", serviceName ?? string.Empty);
    }

    public static void Configure(string serviceName)
    {
        var hierarchy = (Hierarchy)LogManager.GetRepository(System.Reflection.Assembly.GetEntryAssembly());
        var layout = new PatternLayout("%date [%thread] %-5level %logger - %message%newline%exception");
        // log4net options take effect only after ActivateOptions, here and for the appender below.
        layout.ActivateOptions();

        var appender = new RollingFileAppender
        {
            File = Path.Combine(GetLogPathBy(serviceName), serviceName + ".log"),
            AppendToFile = true,
            RollingStyle = RollingFileAppender.RollingMode.Size,
            MaxSizeRollBackups = 10,
            MaximumFileSize = "10MB",
            StaticLogFileName = true,
            Layout = layout,
        };
        appender.ActivateOptions();

        hierarchy.Root.RemoveAllAppenders();
        hierarchy.Root.AddAppender(appender);
        hierarchy.Root.Level = log4net.Core.Level.Info;
        // Marks the repository as configured, so log4net uses the appender added here.
        hierarchy.Configured = true;
    }
}
