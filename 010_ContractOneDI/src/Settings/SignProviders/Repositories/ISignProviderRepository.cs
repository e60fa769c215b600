/*
 * Stores SignProvider records and reports whether attachments, drafts or requests still link to
 * one. ExistRequestLinked takes a parameter named requestId instead of a provider id.
 */
using System.Collections.Generic;

namespace ContractOne.DI.Settings.SignProviders.Repositories
{
    public interface ISignProviderRepository
    {
        List<SignProvider> GetAll();
        SignProvider Get(int signProviderId);
        bool ExistAttachLinked(int signProviderId);
        bool ExistDraftLinked(int signProviderId);
        bool ExistRequestLinked(int requestId);
        void Add(SignProvider signProvider);
        void Update(SignProvider signProvider);
        void Remove(SignProvider signProvider);
    }
}
