/*
 * Saves, adds, updates, removes and gets sign providers, and checks for linked requests given the
 * provider itself.
 */
namespace ContractOne.DI.Settings.SignProviders.Services
{
    public interface ISignProviderService
    {
        bool ExistRequestLinked(SignProvider signProvider);
        void Save(SignProvider signProvider);
        void Add(SignProvider signProvider);
        void Update(SignProvider signProvider);
        void Remove(SignProvider signProvider);
        SignProvider Get(int signProviderId);
    }
}
