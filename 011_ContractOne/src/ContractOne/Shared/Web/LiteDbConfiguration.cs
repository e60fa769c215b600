/*
 * Resolves the admin LiteDB file path inside a fixed folder under the machine-wide application
 * data directory, creating that folder when it does not yet exist.
 */
using System.IO;

namespace ContractOne.Shared.Web
{
    public class LiteDbConfiguration
    {
        private static string _rootContractPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "QuasaZo", "ContractWeb Services");

        public static string GetContractWebAdminDatabasePath()
        {
            if (!Directory.Exists(_rootContractPath))
            {
                Directory.CreateDirectory(_rootContractPath);
            }

            // Only the folder is created here; the database file itself is left for LiteDB to open
            // or create.
            return Path.Combine(_rootContractPath, "ContractWebAdmin.db");
        }
    }
}
