/*
 * Service counterpart of the classification/document-type repository. It mirrors the repository's
 * reads, moves writes into list-based Save and Remove, and adds PopulateContractDocument.
 */
using System.Collections.Generic;
using ContractOne.DI.Archives.ArchivesDto;
using ContractOne.DI.Contracts;

namespace ContractOne.DI.Settings.ClassificationsTypeDocuments
{
    public interface IClassificationTypeDocumentService
    {
        ClassificationTypeDocument GetByKey(int id);
        List<ClassificationTypeDocument> GetByTypeDocument(int typeDocumentId);
        List<ClassificationTypeDocument> GetByClassification(int classificationId);
        bool HasClassificationLinkedToTheTypeOfContract(int classificationId, int contractTypeId);
        MapDataToContractAtach GetMapDataToContractAtach(int TypeDocumentId);
        /// <summary>
        /// Still fully qualified: Contracts is imported, but its Drafts sub-namespace is not.
        /// </summary>
        ContractOne.DI.Contracts.Drafts.DraftDocument GetDraftDocument(int TypeDocumentId);
        void Save(List<ClassificationTypeDocument> classificationTypeDocuments);
        void Remove(List<ClassificationTypeDocument> classificationTypeDocuments);
        /// <summary>
        /// Takes a classification id and the Contract to populate, and returns nothing, so its
        /// effect lands on the passed contract.
        /// </summary>
        void PopulateContractDocument(int classificationId, Contract currContract);
    }
}
