
/*
 * Declares saving a file under a target path and file name, from either bytes or a string.
 */
namespace ContractOne.DI.Helpers.DirectoryManagementHelper
{
    public interface IDirectoryHelper
    {    
        public void SaveFileInDirectory(string targetPath, string fullFileName, byte[] file);
        public void SaveFileInDirectory(string targetPath, string fullFileName, string file);
    }
}
