/*
 * Holds the fixed values needed to open one service-layer session: server root, company database,
 * user, password and an optional language. The internal constructor keeps creation inside this
 * assembly, where SLConnectionSettingsBuilder validates the values first.
 */
namespace ContractOne.Integration.Sbo.Connections;

public sealed class SLConnectionSettings : ISLConnectionSettings
{
    public string ServiceLayerRoot { get; private set; }
    public string CompanyDb { get; private set; }
    public string UserName { get; private set; }
    public string Password { get; private set; }
    public int? Language { get; private set; }

    /// <summary>
    /// Identifies a cached connection by joining user and database with @ and lower-casing the
    /// result. So "Admin" on "Prod" gives "admin@prod", and spellings that differ only in letter
    /// case share one entry.
    /// </summary>
    public string Key => $"{UserName}@{CompanyDb}".ToLowerInvariant();

    internal SLConnectionSettings(
        string serviceLayerRoot,
        string companyDb,
        string userName,
        string password,
        int? language)
    {
        ServiceLayerRoot = serviceLayerRoot;
        CompanyDb = companyDb;
        UserName = userName;
        Password = password;
        Language = language;
    }
}
