/*
 * Application service for document types. Reads go straight to the repository, while Create,
 * Update and Delete first call Validate with the FluentValidation rule set named after the
 * matching ApplyTo value. For Put and Delete, Validate also rejects a type that a contract
 * document or measurement document already uses, and this check throws before the rule results are
 * looked at. Rule failures are joined into a single ValidationException, one message per line.
 * GetById turns a missing row into an exception.
 */
using ContractOne.Domain.Contracts.ContractDocuments;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Services.Settings.ITypeDocumentService;
using FluentValidation;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Domain.Settings.TypesDocuments
{
    public class TypeDocumentService : ITypeDocumentService
    {

        /// <summary>
        /// The contract and measurement repositories serve only the in-use check that runs before
        /// updates and deletes.
        /// </summary>
        private readonly ITypeDocumentRepository _typeDocumentRepository;
        private readonly IContractDocumentRepository _contractDocumentRepository;
        private readonly IMeasurementDocumentRepository _measurementDocumentRepository;
        private readonly IValidator<TypeDocument> _typeDocumentValidator;

        public TypeDocumentService(ITypeDocumentRepository typeDocumentRepository,
                                   IContractDocumentRepository contractDocumentRepository,
                                   IMeasurementDocumentRepository measurementDocumentRepository,
                                    IValidator<TypeDocument> typeDocumentValidator)
        {
            _typeDocumentRepository = typeDocumentRepository;
            _contractDocumentRepository = contractDocumentRepository;
            _measurementDocumentRepository = measurementDocumentRepository;
            _typeDocumentValidator       = typeDocumentValidator;
        }

        public List<TypeDocument> GetAll()
        {
            return _typeDocumentRepository.GetAll();
        }

        public TypeDocument GetById(int id)
        {
            // The ?? throw turns a null repository result into an exception with the
            // not-in-database message, so callers never get null back.
            return _typeDocumentRepository.GetById(id) ?? throw new Exception(MessageService.Message(MessageSystem.TypeDocumentDoesNotExistInTheBank));
        }

        public int Create(TypeDocument typeDocument)
        {
            // A validation failure throws here, before the repository writes anything.
            Validate(typeDocument, ApplyTo.Post.ToString());

            return _typeDocumentRepository.Create(typeDocument);
        }

        public TypeDocument Update(TypeDocument typeDocument)
        {
            Validate(typeDocument, ApplyTo.Put.ToString());

            return _typeDocumentRepository.Update(typeDocument);
        }

        public void Delete(TypeDocument typeDocument)
        {
            // TypeDocumentValidator defines no Delete rule set, so with that validator no rule
            // runs here and only the linked-document check can stop the delete.
            Validate(typeDocument, ApplyTo.Delete.ToString());

            _typeDocumentRepository.Delete(typeDocument);
        }

        public List<TypeDocument> GetByDescription(string description)
        {
            return _typeDocumentRepository.GetByDescription(description);
        }

        /// <summary>
        /// The contract check runs first, and || skips the measurement query when the contract
        /// check is already true.
        /// </summary>
        private void ValidateTypeDocumentLinkedMeasurementOrContract(int typeDocumentId)
        {
            if (_contractDocumentRepository.ThereContractLinkedToTypeDocument(typeDocumentId) ||
                _measurementDocumentRepository.ThereMeasurementLinkedToTypeDocument(typeDocumentId))
                throw new Exception(MessageService.Message(MessageSystem.DocumentTypeCanNotBeEdit));
        }

        private void Validate(TypeDocument typeDocument, string metod)
        {
            // IncludeRuleSets limits the run to rules declared inside the named rule set.
            var result = _typeDocumentValidator.Validate(typeDocument, options => options.IncludeRuleSets(metod));

            // Because this runs first, a linked type gets the cannot-be-edited message even when
            // the description rules also failed.
            if (metod == ApplyTo.Delete.ToString() || metod == ApplyTo.Put.ToString())
                ValidateTypeDocumentLinkedMeasurementOrContract(typeDocument.Id);
                

            if (!result.IsValid)
                throw new ValidationException(string.Join(Environment.NewLine, result.Errors.Select(e => e.ErrorMessage)));
        }

        

    }
}
