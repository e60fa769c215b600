/*
 * Gets a SignProviderRequest by integer id, and adds or updates one.
 */
namespace ContractOne.DI.Settings.SignProviders.Repositories
{
    public interface ISignProviderRequestRepository
    {
        SignProviderRequest Get(int id);
        void Add(SignProviderRequest request);
        void Update(SignProviderRequest request);
    }
}
