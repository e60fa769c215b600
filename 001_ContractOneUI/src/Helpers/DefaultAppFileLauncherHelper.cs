/*
 * Opens a file with the program the shell associates with it, then disposes the process handle
 * when one is returned.
 */
using System.Diagnostics;

namespace ContractOne.UI.Helpers
{
    public class DefaultAppFileLauncherHelper
    {
        public static void OpenFileWithDefaultApp(string fileName)
        {
            ProcessStartInfo psi = new()
            {
                FileName = fileName,
                UseShellExecute = true
            };

            Process.Start(psi)?.Dispose();
        }
    }
}
