/*
 * Covers create, read, update and delete on draft documents, where Create returns an int and
 * Update returns the DraftDocument. Also cancels a draft by id and object type, reads confirmation
 * entries for a draft entry, and lists contract-type drafts, optionally by name.
 */
using ContractOne.Domain.BusinessOne.DraftDocuments;
using ContractOne.Domain.MarketingDocuments;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.Sbo
{
    public interface IDraftDocumentService
    {
        List<DraftDocument> GetAll();

        DraftDocument GetById(int id);

        int Create(DraftDocument draftDocument);

        DraftDocument Update(DraftDocument draftDocument);

        void Delete(DraftDocument draftDocument);

        void CancelDraftDocument(int draftDocumentId, int objType);

        List<DocumentsForconfirmation> GetDocConfirmationCode(int draftDocEntry, int objType);

        List<DraftDocument> GetDraftDocumentOfContractType();

        List<DraftDocument> GetDraftDocumentOfContractTypeByName(string name);
    }
}
