/*
 * Fetches every stored DraftDocumentQuery record whose DraftDocumentId equals the given id,
 * returning them as a list through the shared ContractOne data access.
 */
using ContractOne.DI.Contracts.Drafts;
using ContractOne.DI.Contracts.Drafts.Interfaces;
using ContractOne.DI.Factory;
using System.Collections.Generic;

namespace ContractOne.Infra.Contracts.Drafts
{
    public class DraftDocumentQueryRepository : IDraftDocumentQueryRepository
    {
        public List<DraftDocumentQuery> GetByDraftDocumentId(int draftDocumentId)
        {
            return DBContractOne.GetAll<DraftDocumentQuery>(new KeyValuePair<string, object>(DraftDocumentQuery.FieldsName.DraftDocumentId, draftDocumentId));
        }
    }
}
