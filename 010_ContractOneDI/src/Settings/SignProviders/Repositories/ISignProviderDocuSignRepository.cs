/*
 * Adds RequestConsent, which takes an auth server, on top of the integration repository.
 */
namespace ContractOne.DI.Settings.SignProviders.Repositories
{
    public interface ISignProviderDocuSignRepository : ISignProviderIntegrationRepository
    {
        string RequestConsent(SignProvider signProvider, string authServer);
    }
}
