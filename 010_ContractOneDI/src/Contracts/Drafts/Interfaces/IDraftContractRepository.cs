/*
 * Reads business partner data for drafts by card code: tax information, default provider and
 * customer addresses, all addresses, signers and the contact person.
 */
using ContractOne.DI.Contracts.Drafts;
using Obberel.DI.B1.BusinessPartners;
using ContractOne.DI.Settings.SignProviders;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.Drafts.Interfaces
{
    public interface IDraftContractRepository
    {
        BusinessPartnerFiscalID GetTaxInformation(string cardCode);
        BusinessPartnerAddress GetDefaultProviderAddress(string cardCode);
        BusinessPartnerAddress GetDefaultCustomerAddress(string cardCode);
        List<BusinessPartnerAddress> GetAdresses(string cardCode);
        /// <summary>
        /// Signers come as SignProviderSigner from the sign-provider settings, not as business
        /// partner contacts.
        /// </summary>
        List<SignProviderSigner> GetSigners(string cardCode);
        BusinessPartnerContact GetContactsPerson(string cardCode);
    }
}
