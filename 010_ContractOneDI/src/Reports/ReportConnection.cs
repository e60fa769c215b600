/*
 * Holds the server, database and login values for a report's database connection; the constructor
 * sets all four, and they stay writable afterwards.
 */
namespace ContractOne.DI.Reports;

public class ReportConnection
{
    public ReportConnection(string server, string database, string dbUser, string dbPassword)
    {
        Server = server;
        Database = database;
        DbUser = dbUser;
        DbPassword = dbPassword;
    }

    public string Server { get; set; }
    public string Database { get; set; }
    public string DbUser { get; set; }
    public string DbPassword { get; set; }
}
