using System.IO;

namespace ContractOne.DI.Helpers.DirectoryManagementHelper
{
    /// <summary>
    /// Writes a file (a template the add-on ships) into a folder the user picked, creating the
    /// folder when it is missing and replacing a file of the same name.
    /// </summary>
    public class DirectoryHelper : IDirectoryHelper
    {
        public void SaveFileInDirectory(string targetPath, string fullFileName, byte[] file)
        {
            Directory.CreateDirectory(targetPath);
            File.WriteAllBytes(Path.Combine(targetPath, fullFileName), file);
        }

        public void SaveFileInDirectory(string targetPath, string fullFileName, string file)
        {
            Directory.CreateDirectory(targetPath);
            File.WriteAllText(Path.Combine(targetPath, fullFileName), file);
        }
    }
}
