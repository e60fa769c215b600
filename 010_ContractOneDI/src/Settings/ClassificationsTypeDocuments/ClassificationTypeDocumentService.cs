/*
 * Wraps IClassificationTypeDocumentRepository for reading, validating and saving classification
 * document-type rows, and builds a contract's document list from them. PopulateContractDocument
 * first prunes and marks the contract's current documents. It then adds a new ContractDocument for
 * each of the classification's document types that has no active match. Save validates the whole
 * list before handing it to SaveLines.
 */
using ContractOne.DI.Contracts;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.DI.Settings.ClassificationsTypeDocuments
{
    public class ClassificationTypeDocumentService : IClassificationTypeDocumentService
    {
        private readonly IClassificationTypeDocumentRepository _classificationTypeDocumentRepository;


        public ClassificationTypeDocumentService(IClassificationTypeDocumentRepository classificationTypeDocumentRepository)
        {
            _classificationTypeDocumentRepository = classificationTypeDocumentRepository;
        }

        public ClassificationTypeDocument GetByKey(int id)
        {
            return _classificationTypeDocumentRepository.GetByKey(id);
        }

        public List<ClassificationTypeDocument> GetByTypeDocument(int typeDocumentId)
        {
            return _classificationTypeDocumentRepository.GetByTypeDocument(typeDocumentId);
        }

        public List<ClassificationTypeDocument> GetByClassification(int classificationId)
        {
            return _classificationTypeDocumentRepository.GetByClassification(classificationId);
        }

        public void Save(List<ClassificationTypeDocument> classificationTypeDocuments)
        {
            classificationTypeDocuments.ForEach(Validate);

            _classificationTypeDocumentRepository.SaveLines(classificationTypeDocuments);
        }

        public void Remove(List<ClassificationTypeDocument> classificationTypeDocuments)
        {
            // Only trims the caller's list in memory; nothing is written.
            classificationTypeDocuments.RemoveAll(type => type.StateRecord == eState.DatabaseRecordInactive);
        }
        public void PopulateContractDocument(int classificationId, Contract currContract)
        {
            List<ContractDocument> documents = new List<ContractDocument>();

            // First pass: a New document survives only if it has attachments, while a stored
            // document is always kept and may be marked inactive when it has none.
            foreach (var document in currContract.Documents)
            {
                // Attachments are loaded only for documents that already exist. New ones are
                // judged by what they already hold in memory.
                if (document.StateRecord != eState.New) document.FillAttachments();

                if (document.Attachments.Any())
                {
                    documents.Add(document);
                }
                else if (document.StateRecord != eState.New)
                {
                    // A stored document with no attachments, a document type above zero and a
                    // state other than DatabaseRecord becomes DatabaseRecordInactive. One still in
                    // DatabaseRecord keeps that state.
                    if ((decimal)document.TypeDocumentId > 0 && document.StateRecord != eState.DatabaseRecord)
                        document.StateRecord = eState.DatabaseRecordInactive;

                    documents.Add(document);
                }
            }

            // Replaces the contract's list, so New documents without attachments are gone from
            // here on.
            currContract.Documents = documents;

            List<ClassificationTypeDocument> classificationTypeDocuments = GetByClassification(classificationId);

            classificationTypeDocuments.ForEach(t =>
            {
                // Matches on TypeDocumentId and takes only the first hit.
                ContractDocument currContractDocument = currContract.Documents.FirstOrDefault(x => x.TypeDocumentId == t.TypeDocumentId);

                // Example: if type 5 is present and active, it is skipped. If type 5 is absent, or
                // present but inactive, a new document for type 5 is added next to the inactive
                // one.
                if (currContractDocument != null && currContractDocument.StateRecord != eState.DatabaseRecordInactive) return;

                // Created through Factory.DBContractOne and filled from the classification row's
                // type id, name and three flags.
                ContractDocument contractDocument = Factory.DBContractOne.CreateObject<ContractDocument>();

                contractDocument.TypeDocumentId = t.TypeDocumentId;
                contractDocument.Description = t.TypeDocumentName;
                contractDocument.NeedAttach = t.NeedAttach;
                contractDocument.NeedAttachInTheLastMeasurement = t.NeedAttachInTheLastMeasurement;
                contractDocument.PaymentBlock = t.PaymentBlock;

                currContract.Documents.Add(contractDocument);
            });

        }
        private void Validate(ClassificationTypeDocument classificationTypeDocument)
        {
            // Rejects a zero or negative id and a null or empty name. Save calls this for every
            // row before SaveLines.
            if ((decimal)classificationTypeDocument.ClassificationId <= 0) throw new Exception("A classificação não informada");
            if ((decimal)classificationTypeDocument.TypeDocumentId <= 0) throw new Exception("Tipo de documento não informado");
            if (string.IsNullOrEmpty(classificationTypeDocument.TypeDocumentName)) throw new Exception("O Nome do Tipo de documento não informado");
        }

        public bool HasClassificationLinkedToTheTypeOfContract(int classificationId, int contractTypeId)
        {
            return _classificationTypeDocumentRepository.HasClassificationLinkedToTheTypeOfContract(classificationId, contractTypeId);
        }

        public Archives.ArchivesDto.MapDataToContractAtach GetMapDataToContractAtach(int TypeDocumentId)
        {
            return _classificationTypeDocumentRepository.GetMapDataToContractAtach(TypeDocumentId);
        }

        public Contracts.Drafts.DraftDocument GetDraftDocument(int TypeDocumentId)
        {
            return _classificationTypeDocumentRepository.GetDraftDocument(TypeDocumentId);
        }
    }
}
