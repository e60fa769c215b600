/*
 * A draft query column: the document id and name it belongs to, and a text it produces for a given
 * draft document type.
 */
using ContractOne.DI.Contracts.Drafts;

namespace ContractOne.DI.Contracts.Drafts.Interfaces
{
    public interface IDraftDocumentQueryColumn 
    {
        int DocumentId { get; set; }
        string Name { get; set; }

        string GetInformation(DraftDocumentTypeEnum draftDocType);
    }
}
