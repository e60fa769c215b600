/*
 * Sends an archive for signature given a company database and a cardCode, returns a
 * SignProviderMap, and validates signer contacts.
 */
using System.Collections.Generic;
using ContractOne.DI.Archives;
using ContractOne.DI.Contracts;

namespace ContractOne.DI.Settings.SignProviders.Services
{
    public interface ISignProviderManagerService
    {
        SignProviderMap SendToSignature(string companyDb, string cardCode, SignProvider signProvider, Archive archive, int docId, ContractDocumentAttach contractDocumentAttach = null);
        void ValidContacts(List<SignProviderSigner> contacts);
    }
}
