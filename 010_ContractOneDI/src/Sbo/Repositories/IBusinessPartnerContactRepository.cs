/*
 * Declares partner contact reads per company database and card code. One returns a TableQuery
 * filtered by an active flag. Three return SignProviderSigner lists: contacts for signature
 * sending, contacts for a document attachment id, and subscribing users.
 */
using Obberel.DI;
using System.Collections.Generic;
using ContractOne.DI.Settings.SignProviders;

namespace ContractOne.DI.Sbo.Repositories
{
    public interface IBusinessPartnerContactRepository
    {
        TableQuery GetTableQueryPartnerContact(string companyDb, string cardCode, bool active);        

        List<SignProviderSigner> GetPartnerContactsThatSendToSignature(string companyDb, string cardCode);

        List<SignProviderSigner> GetPartnerContactsByDocumentAttach(string companyDb, string cardCode, int documentAttachId);        

        List<SignProviderSigner> GetPartnerSubscribingUsers(string companyDb, string cardCode);
    }
}
