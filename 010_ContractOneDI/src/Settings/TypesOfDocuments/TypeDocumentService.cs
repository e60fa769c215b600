/*
 * Service over document types that splits a batch save by record state: new or added rows are
 * inserted, modified rows are updated and removed rows are deleted, each through
 * ITypeDocumentRepository. Inserts and updates must have a description, and a removal is refused
 * while any contract classification or contract document still refers to the type. The reads pass
 * straight through to the repository.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings.ClassificationsTypeDocuments;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.DI.Settings.TypesOfDocuments
{
    public class TypeDocumentService : ITypeDocumentService
    {
        private readonly ITypeDocumentRepository _typeDocumentRepository;
        private readonly IClassificationTypeDocumentService _classificationTypeDocumentService;
        private readonly IContractDocumentService _contractDocumentService;

        public TypeDocumentService(ITypeDocumentRepository typeDocumentRepository, IClassificationTypeDocumentService classificationTypeDocumentService, IContractDocumentService contractDocumentService)
        {
            _typeDocumentRepository = typeDocumentRepository;
            _classificationTypeDocumentService = classificationTypeDocumentService;
            _contractDocumentService = contractDocumentService;
        }

        public TypeDocument GetByKey(int id)
        {
            return _typeDocumentRepository.GetByKey(id);
        }

        public List<TypeDocument> GetAll()
        {
            return _typeDocumentRepository.GetAll();
        }

        public void Save( List<TypeDocument> typeDocuments)
        {
            // Rows in state None are unchanged and skipped, and Removed rows are held back so that
            // every insert and update runs before any delete.
            typeDocuments.Where(x => x.StateRecord != eState.Removed && x.StateRecord != eState.None).ToList().ForEach(type =>
            {
                // Validation happens per row inside the loop, so if a later row throws, the
                // earlier rows have already been written and no removal runs.
                Validate(type);
                // Both New and Add count as inserts; any other state that passed the filter goes
                // to Update.
                if (type.StateRecord == eState.New || type.StateRecord == eState.Add)
                {
                    _typeDocumentRepository.Add(type);
                }
                else
                    _typeDocumentRepository.Update(type);
                
            });

            List<TypeDocument> remove = typeDocuments.Where(x => x.StateRecord == eState.Removed).ToList();
            Remove(remove);
        }

        public void Remove(List<TypeDocument> typeDocuments)
        {
            typeDocuments.ForEach(type =>
            {
                // Remove is public and may receive a mixed list, so it re-checks the state and
                // ignores anything not marked Removed.
                if(type.StateRecord == eState.Removed)
                {
                    // The link check runs before each delete, so the first linked type stops the
                    // loop after the earlier types have already been removed.
                    ValidateLinked(type);
                    _typeDocumentRepository.Remove(type);
                }
            });
        }

        public void ValidateLinked(TypeDocument typeDocument)
        {
            // Classification links are checked first, so a type linked to both classifications and
            // contracts reports only the classifications.
            List<ClassificationTypeDocument> classificationTypeDocuments = this._classificationTypeDocumentService.GetByTypeDocument(typeDocument.Id);

            if (classificationTypeDocuments.Any())
            {
                // All linked ids go into one message; for example, classifications 3 and 7 produce
                // [3,7].
                string classificationsIds = string.Join(",", classificationTypeDocuments.Select( x => x.ClassificationId));
                throw new Exception("Erro: Tipo de documento vinculado na(s) classificação(s) [{0}] de contrato".i18n(classificationsIds));
            }

            List<ContractDocument> contractDocuments = this._contractDocumentService.GetByTypeDocument(typeDocument.Id);
           
            if (contractDocuments.Any())
            {
                // Contract ids are not de-duplicated, so a contract holding two documents of this
                // type appears twice in the list.
                string contractsIds = string.Join(",", contractDocuments.Select(x => x.ContractId));
                throw new Exception("Erro: Tipo de documento vinculado no(s) contrato(s) [{0}] de contrato".i18n(contractsIds));
            }
        }

        public bool HasClassificationLinked(TypeDocument typeDocument)
        {
            var conClassification = this._classificationTypeDocumentService.GetByTypeDocument(typeDocument.Id);

            // Unlike ValidateLinked, this reports only classification links and does not look at
            // contract documents.
            return conClassification.Count > 0;
        }

        private void Validate(TypeDocument typeDocument)
        {
            // A description made only of spaces passes, because IsNullOrEmpty does not trim.
            if (String.IsNullOrEmpty(typeDocument.Description))
                throw new Exception("Descrição não informada.".i18n());
        }
    }
}
