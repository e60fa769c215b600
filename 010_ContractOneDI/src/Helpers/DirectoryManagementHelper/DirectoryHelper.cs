using System.IO;
using ContractOne.DI.Exceptions;

namespace ContractOne.DI.Helpers.DirectoryManagementHelper
{
    /// <summary>
    /// Writes a file (a template the add-on ships) into a folder the user picked, creating the
    /// folder when it is missing and replacing a file of the same name; a folder not given is a destination not found.
    /// </summary>
    public class DirectoryHelper : IDirectoryHelper
    {
        public void SaveFileInDirectory(string targetPath, string fullFileName, byte[] file)
        {
            if (string.IsNullOrWhiteSpace(targetPath)) throw new DestinationPathNotFoundException();
            Directory.CreateDirectory(targetPath);
            File.WriteAllBytes(Path.Combine(targetPath, fullFileName), file);
        }

        public void SaveFileInDirectory(string targetPath, string fullFileName, string file)
        {
            if (string.IsNullOrWhiteSpace(targetPath)) throw new DestinationPathNotFoundException();
            Directory.CreateDirectory(targetPath);
            File.WriteAllText(Path.Combine(targetPath, fullFileName), file);
        }
    }
}
