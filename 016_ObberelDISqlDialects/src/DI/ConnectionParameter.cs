/*
 * Carries the settings that Connection and DataBaseAdapter read: server type, server and
 * credentials for opening, Database for the database to switch to, and CompanyDb for the company's
 * tables.
 */
namespace Obberel.DI
{
    /// <summary>
    /// Where and how to connect: server, credentials, the add-on's database and the company's.
    /// </summary>
    public class ConnectionParameter
    {
        public ConnectionParameter()
        {
        }

        /// <summary>
        /// Copies every property, so any property added later must be copied here as well.
        /// </summary>
        public ConnectionParameter(ConnectionParameter param)
        {
            Server = param.Server;
            DBUser = param.DBUser;
            DBPassword = param.DBPassword;
            Database = param.Database;
            CompanyDb = param.CompanyDb;
            UserName = param.UserName;
            Password = param.Password;
            DbServerType = param.DbServerType;
            IsHostedEnvironment = param.IsHostedEnvironment;
            TrustedConnection = param.TrustedConnection;
            ApplicationName = param.ApplicationName;
        }

        public string Server { get; set; }
        public string DBUser { get; set; }
        public string DBPassword { get; set; }
        public string Database { get; set; }
        public string CompanyDb { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// Defaults to Hana, so Connection.IsHana is true until another server type is set.
        /// </summary>
        public DbServerType DbServerType { get; set; } = DbServerType.Hana;
        public bool IsHostedEnvironment { get; set; }
        public bool TrustedConnection { get; set; }
        public string ApplicationName { get; set; } = "Obberel";
    }
}
