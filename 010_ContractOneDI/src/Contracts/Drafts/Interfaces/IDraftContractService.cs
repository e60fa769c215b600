/*
 * Fills a DraftContract for document generation. After a DraftContract is filled from a Contract,
 * separate members add tax data, addresses, signers and the contact person. There are also the two
 * table-snapshot builders, and the GetFields members return name/value pairs for each section.
 */
using ContractOne.DI.Contracts.Drafts;
using System.Collections.Generic;
using DocumentTable = DraftDocuments.Documents.TableSnap;

namespace ContractOne.DI.Contracts.Drafts.Interfaces
{
    public interface IDraftContractService
    {
        DocumentTable CreateTableSnap();
        DocumentTable CreateTableSnap(object document);
        void FillDraftContract(DraftContract draftContract, Contract contract);
        void FillTaxInformation(DraftContract draftContract);
        void FillDefaultProviderAddress(DraftContract draftContract);
        void FillDefaultCustomerAddress(DraftContract draftContract);
        void FillAdresses(DraftContract draftContract);
        /// <summary>
        /// Signers are chosen by the given contact codes rather than taken from the draft alone.
        /// </summary>
        void FillSigners(DraftContract draftContract, List<int> contactCodes);
        void FillContactsPerson(DraftContract draftContract);
        /// <summary>
        /// Each GetFields member returns string key/value pairs for one section: contract, lines,
        /// contact person, address, signers.
        /// </summary>
        List<KeyValuePair<string, string>> GetFieldsDraftContract();
        List<KeyValuePair<string, string>> GetFieldsLines();
        List<KeyValuePair<string, string>> GetFieldsContactPerson();
        List<KeyValuePair<string, string>> GetFieldsAddress();
        List<KeyValuePair<string, string>> GetFieldsSigners();
    }
}
