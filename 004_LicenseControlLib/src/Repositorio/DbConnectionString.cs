using LicenseControlLib.Enums;

namespace LicenseControlLib.Repositorio
{
    /// <summary>
    /// Where the licence tables live: the company database's server, credentials and engine.
    /// </summary>
    public class DbConnectionString
    {
        public DbServerType DBProvider { get; set; }
        public string DBName { get; set; }
        public string ServerName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string InstanceName { get; set; }

        public bool IsHana() => DBProvider == DbServerType.HANA;

        /// <summary>
        /// Server name with the instance, as SQL Server expects it: "host\instance".
        /// </summary>
        public string GetCompleteHostName()
            => string.IsNullOrWhiteSpace(InstanceName) ? ServerName : ServerName + @"\" + InstanceName;

        public string GetConnectionString()
        {
            if (IsHana())
                return $"Server={ServerName};UserName={UserName};Password={Password};CurrentSchema={DBName}";

            return $"Server={GetCompleteHostName()};Database={DBName};User Id={UserName};Password={Password};TrustServerCertificate=True";
        }

        /// <summary>
        /// Turns SQL Server names into HANA ones: [db]..[table] gives "db"."table" and [column] gives "column".
        /// </summary>
        public string ReplaceForHana(string sql)
            => sql.Replace("]..[", "\".\"").Replace("].[dbo].[", "\".\"").Replace("[", "\"").Replace("]", "\"");
    }
}
