using ContractOne.DI.Settings.SignProviders.Repositories;

namespace ContractOne.Integration.PlugSign;

/// <summary>
/// The electronic signature provider's integration: the common operations of every signature
/// provider.
/// </summary>
public interface ISignProviderPlugSignRepository : ISignProviderIntegrationRepository
{
}
