/*
 * Builds draft tables for contracts sent to signing, fills a DraftContractSign and its signers
 * from a Contract, and exposes the field lists of both.
 */
using System.Collections.Generic;
using DocumentTable = DraftDocuments.Documents.TableSnap;

namespace ContractOne.DI.Contracts.Drafts.Interfaces
{
    public interface IDraftContractSignService
    {
        /// <summary>
        /// Unlike the other draft services, the table is built from a list of document queries or
        /// from a document plus draft document id.
        /// </summary>
        DocumentTable CreateTableSnap(List<DraftDocumentQuery> documentQueries);
        DocumentTable CreateTableSnap(object document, int draftDocumentId);
        void FillDraftContract(DraftContractSign draft, Contract contract);
        void FillSigners(DraftContractSign draft, Contract contract);
        List<KeyValuePair<string, string>> GetFieldsDraftContract();
        List<KeyValuePair<string, string>> GetFieldsSigners();
    }
}
