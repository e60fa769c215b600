/*
 * Reads the queries attached to one draft document.
 */
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.Drafts.Interfaces
{
    public interface IDraftDocumentQueryRepository
    {
        List<DraftDocumentQuery> GetByDraftDocumentId(int draftDocumentId);
    }
}
