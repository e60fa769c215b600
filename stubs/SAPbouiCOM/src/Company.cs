// Stand-in for the ERP client's UI API (SAPbouiCOM), written from its callers.
using System;

namespace SAPbouiCOM
{
    /// <summary>The company the client is logged on to.</summary>
    public partial class Company
    {
        private readonly ClientLogin _login;

        internal Company(ClientLogin login) => _login = login;

        public string Name => _login.CompanyDB;
        public string DatabaseName => _login.CompanyDB;
        public string ServerName => _login.Server;
        public string UserName => _login.UserName;
        public string InstallationId => _login.InstallationId;
        public string SystemId => _login.SystemId;

        /// <summary>
        /// The context a DI API company takes in SetSboLoginContext to log on as the client's user:
        /// the login as "Name=value;" pairs named after the company's properties. The cookie is
        /// the one that company handed out (GetContextCookie).
        /// </summary>
        public string GetConnectionContext(string cookie)
        {
            if (string.IsNullOrEmpty(cookie)) throw new ArgumentException("Context cookie is empty", nameof(cookie));
            return _login.ToString();
        }
    }
}
