/*
 * Persists ClassificationTypeDocument rows linking classifications to document types. It also
 * derives attachment mapping data and a draft document from a TypeDocumentId.
 */
using System.Collections.Generic;
using ContractOne.DI.Archives.ArchivesDto;

namespace ContractOne.DI.Settings.ClassificationsTypeDocuments
{
    public interface IClassificationTypeDocumentRepository
    {
        ClassificationTypeDocument GetByKey(int id);
        List<ClassificationTypeDocument> GetByTypeDocument(int typeDocumentId);
        List<ClassificationTypeDocument> GetByClassification(int classificationId);
        /// <summary>
        /// Checks a classification against a contract type id, which is a different key from the
        /// document type ids used by the other lookups.
        /// </summary>
        bool HasClassificationLinkedToTheTypeOfContract(int classificationId, int contractTypeId);
        MapDataToContractAtach GetMapDataToContractAtach(int TypeDocumentId);
        /// <summary>
        /// Fully qualified because Contracts.Drafts is not among this file's using directives.
        /// </summary>
        ContractOne.DI.Contracts.Drafts.DraftDocument GetDraftDocument(int TypeDocumentId);
        void Add(ClassificationTypeDocument classificationTypeDocument);
        void Update(ClassificationTypeDocument classificationTypeDocument);
        void Remove(ClassificationTypeDocument classificationTypeDocument);
        void SaveLines(List<ClassificationTypeDocument> classificationTypeDocuments);
    }
}
