/*
 * Extends the logged-company context with database-kind and cloud-environment flags for the SAP
 * connection.
 */
namespace ContractOne.Domain.ApplicationContext;

public interface IConnectedSapCompany : ILoggedCompany
{
    bool IsHana { get; set; }
    bool IsSqlServer { get; }
    bool CloudEnvironment { get; set; }
}
