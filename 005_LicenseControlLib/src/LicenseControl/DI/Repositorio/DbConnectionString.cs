using LicenseControl.DI.Enums;

namespace LicenseControl.DI.Repositorio
{
    /// <summary>
    /// The web's connection data for the licence check; it converts to the licence library's own,
    /// where every provider other than Hana is SQL Server.
    /// </summary>
    public class DbConnectionString
    {
        public DbServerType DBProvider { get; set; }
        public string DBName { get; set; }
        public string ServerName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string InstanceName { get; set; }

        public static implicit operator LicenseControlLib.Repositorio.DbConnectionString(DbConnectionString value)
            => value == null ? null : new LicenseControlLib.Repositorio.DbConnectionString
            {
                DBProvider = value.DBProvider == DbServerType.Hana ? LicenseControlLib.Enums.DbServerType.HANA : LicenseControlLib.Enums.DbServerType.MSSQL,
                DBName = value.DBName,
                ServerName = value.ServerName,
                UserName = value.UserName,
                Password = value.Password,
                InstanceName = value.InstanceName
            };
    }
}
