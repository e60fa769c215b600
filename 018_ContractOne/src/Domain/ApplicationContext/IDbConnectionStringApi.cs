/*
 * Adds Service Layer session data (session Id, version, timeout, password, server) to the database
 * connection settings.
 */
namespace ContractOne.Domain.ApplicationContext;

public interface IDbConnectionStringApi : IDbConnectionString
{
    string SessionId { get; set; }

    string Version { get; set; }

    int SessionTimeout { get; set; }

    string Password { get; set; }

    string ServiceLayer { get; set; }

}
