/*
 * Four settable strings describing a database connection (server, user, current schema, password);
 * constructing it requires a connection string.
 */
using System.Data.Common;

namespace ContractOne.Domain
{
    public class ConnectionProperties
    {
        public ConnectionProperties(string connectionString)
        {
            // DbConnectionStringBuilder parses the string on assignment, so a malformed string
            // throws here.
            var parts = new DbConnectionStringBuilder { ConnectionString = connectionString }.Values.Count;
        }

        public string Serve { get; set; }
        public string User { get; set; }
        public string CurrentSchema { get; set; }
        public string Password { get; set; }
    }
}
