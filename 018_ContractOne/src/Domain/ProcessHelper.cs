/*
 * Opens a URL with the platform's default handler. It first tries Process.Start directly; if that
 * throws, it retries with shell execution on Windows, xdg-open on Linux or open on macOS.
 */
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace ContractOne.Domain;

public class ProcessHelper
{
    public static void OpenBrowser(string url)
    {
        try
        {
            Process.Start(url);
        }
        catch
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
            }
            else if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
            {
                Process.Start("xdg-open", url);
            }
            else if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
            {
                Process.Start("open", url);
            }
            else
            {
                // On any other platform the original exception is rethrown.
                throw;
            }
        }
    }
}
