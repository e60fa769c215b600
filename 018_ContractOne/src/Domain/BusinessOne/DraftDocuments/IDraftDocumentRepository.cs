/*
 * Declares draft document storage. Create returns an int, Update returns a DraftDocument, and
 * Delete returns nothing. Two queries list contract-type drafts, one of them filtered by name.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.BusinessOne.DraftDocuments
{
    public interface IDraftDocumentRepository
    {
        List<DraftDocument> GetAll();
        DraftDocument GetById(int id);
        int Create(DraftDocument draftDocument);
        DraftDocument Update(DraftDocument draftDocument);
        void Delete(DraftDocument draftDocument);
        List<DraftDocument> GetDraftDocumentOfContractType();
        List<DraftDocument> GetDraftDocumentOfContractTypeByName(string name);
        
    }
}
