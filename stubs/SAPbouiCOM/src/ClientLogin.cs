// Stand-in for the ERP client's UI API (SAPbouiCOM), written from its callers.
using System;

namespace SAPbouiCOM
{
    /// <summary>
    /// Who is logged on to the client and to which company: read from the environment
    /// (SBO_SERVER, SBO_COMPANYDB, SBO_USER, SBO_PASSWORD, SBO_DBSERVERTYPE, SBO_DBUSER,
    /// SBO_DBPASSWORD, SBO_LANGUAGE, SBO_INSTALLATIONID, SBO_SYSTEMID); the defaults are the local company database stand-in
    /// (stubs/db) and its ERP user.
    /// </summary>
    internal class ClientLogin
    {
        public string Server { get; private set; }
        public string CompanyDB { get; private set; }
        public string UserName { get; private set; }
        public string Password { get; private set; }
        public string DbServerType { get; private set; }
        public string DbUserName { get; private set; }
        public string DbPassword { get; private set; }
        public BoLanguages Language { get; private set; }
        /// <summary>The installation and system numbers of the client's licence (blank when not given).</summary>
        public string InstallationId { get; private set; }
        public string SystemId { get; private set; }

        public static ClientLogin FromEnvironment()
        {
            return new ClientLogin
            {
                Server = Read("SBO_SERVER", "127.0.0.1:5432"),
                CompanyDB = Read("SBO_COMPANYDB", "SBO_TEST_DEMO"),
                UserName = Read("SBO_USER", "manager"),
                Password = Read("SBO_PASSWORD", "manager"),
                DbServerType = Read("SBO_DBSERVERTYPE", "dst_HANADB"),
                DbUserName = Read("SBO_DBUSER", "SYSTEM"),
                DbPassword = Read("SBO_DBPASSWORD", "Manager1"),
                Language = (BoLanguages)Enum.Parse(typeof(BoLanguages), Read("SBO_LANGUAGE", nameof(BoLanguages.ln_Portuguese_Br))),
                InstallationId = Read("SBO_INSTALLATIONID", string.Empty),
                SystemId = Read("SBO_SYSTEMID", string.Empty),
            };
        }

        private static string Read(string name, string defaultValue)
        {
            var value = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(value) ? defaultValue : value;
        }

        /// <summary>The login as "Name=value;" pairs named after the DI API company's properties.</summary>
        public override string ToString()
        {
            return $"Server={Server};CompanyDB={CompanyDB};UserName={UserName};Password={Password};DbServerType={DbServerType};DbUserName={DbUserName};DbPassword={DbPassword}";
        }
    }
}
