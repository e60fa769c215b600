/*
 * Carries a single server version string, with nothing derived.
 */
namespace ContractOne.Domain.BusinessOne.Version;

public class ServerInfo
{
    public string Version { get; set; }
}
