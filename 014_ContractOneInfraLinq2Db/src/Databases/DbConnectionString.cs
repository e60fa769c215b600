/*
 * Builds connection strings for either SAP HANA over ODBC or SQL Server from one set of server and
 * credential settings, with IsHana choosing the engine. HANA strings select the database through
 * CURRENTSCHEMA and set encrypt=true. SQL Server strings use Database, Connection Timeout=0 and
 * Max Pool Size=300. ProviderName and CommonDb switch on the same flag, so every string and name
 * from one instance targets the same engine.
 */
using ContractOne.Common.Extentions;
using ContractOne.Domain.ApplicationContext;

namespace ContractOne.Infra.Linq2Db.Databases;

public class DbConnectionString : IDbConnectionString
{
    public string Server { get; set; }
    public string DbUser { get; set; }
    public string DbPassword { get; set; }
    public string CompanyDb { get; set; }
    public string AddonDatabase { get; set; }
    public string UserName { get; set; }
    public bool IsHana { get; set; }
    public string ProviderName =>
        IsHana
            ? "SapHana.Odbc"
            : "System.Data.SqlClient";
    public int SboLanguage { get; set; }
    /// <summary>
    /// Returns CompanyDb, so ConnectionStringAddon reaches the same database as ConnectionString
    /// and differs only in quoting the name.
    /// </summary>
    public string BancoDeDadosDoAddon => CompanyDb;

    /// <summary>
    /// An empty or whitespace dbName falls back to ConnectionStringWithoutDatabase. Otherwise
    /// double quotes are stripped from the name, so "DB1" written with quotes becomes DB1. For
    /// HANA, Server goes through SubStringAteFinal("@") and any @ left in it is removed.
    /// </summary>
    public string GetConnectionString(string dbName)
    {        
        if (string.IsNullOrWhiteSpace(dbName))
        {
            return ConnectionStringWithoutDatabase;
        }
        return (IsHana)
            ? ($"UID={DbUser};PWD={DbPassword};Server={Server.SubStringAteFinal("@").Replace("@", string.Empty)}" +
               $";CURRENTSCHEMA={dbName.Replace("\"", string.Empty)};encrypt=true")
            : ($"Server={Server};" +
               $"Database={dbName.Replace("\"", string.Empty)};" +
               $"User Id={DbUser};" +
               $"Password={DbPassword};" +
               $"Connection Timeout=0;" +
               $"Max Pool Size=300;");
    }

    public string ConnectionStringWithoutDatabase =>
        (IsHana)
            ? ($"UID={DbUser};PWD={DbPassword};Server={Server.SubStringAteFinal("@").Replace("@", string.Empty)};" +
               $"encrypt=true")
            : ($"Server={Server};" +
               $"User Id={DbUser};" +
               $"Password={DbPassword};" +
               $"Connection Timeout=0;" +
               $"Max Pool Size=300;");

    /// <summary>
    /// Unlike GetConnectionString, the SQL Server branch uses CompanyDb without removing quotes,
    /// and only the HANA branch strips them.
    /// </summary>
    public string ConnectionString =>
        (IsHana)
            ? ($"UID={DbUser};PWD={DbPassword};Server={Server.SubStringAteFinal("@").Replace("@", string.Empty)}" +
               $";CURRENTSCHEMA={CompanyDb.Replace("\"", string.Empty)};encrypt=true")
            : ($"Server={Server};" +
               $"Database={CompanyDb};" +
               $"User Id={DbUser};" +
               $"Password={DbPassword};" +
               $"Connection Timeout=0;" +
               $"Max Pool Size=300;");

    /// <summary>
    /// HANA strips any quotes from the name and then wraps it in one pair of double quotes. SQL
    /// Server wraps the name as it stands.
    /// </summary>
    public string ConnectionStringAddon =>
        IsHana
            ? ($"UID={DbUser};PWD={DbPassword};Server={Server.SubStringAteFinal("@").Replace("@", string.Empty)}" +
               $";CURRENTSCHEMA=\"{BancoDeDadosDoAddon.Replace("\"", string.Empty)}\";encrypt=true")
            : ($"Server={Server};" +
               $"Database=\"{BancoDeDadosDoAddon}\";" +
               $"User Id={DbUser};" +
               $"Password={DbPassword};" +
               $"Connection Timeout=0;" +
               $"Max Pool Size=300;");

    public bool CloudEnvironment { get; set; }

    /// <summary>
    /// The shared common database name differs by engine, with the hyphen used only on SQL Server.
    /// </summary>
    public string CommonDb =>
        IsHana
            ? "SBOCOMMON"
            : "SBO-COMMON";
} 
