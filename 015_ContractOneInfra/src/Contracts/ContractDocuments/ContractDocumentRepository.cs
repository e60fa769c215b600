/*
 * Persists contract documents through the shared base repository. It answers lookups by id and by
 * contract, and checks whether any document uses a given document type. Add here returns the base
 * Add's int result, while the other writes forward with a null companion argument. The mapping
 * override adds no fluent configuration.
 */
using System.Collections.Generic;
using ContractOne.Infra.BancoDeDados;

namespace ContractOne.Infra.Contracts.ContractDocuments
{
    public class ContractDocumentRepository : BaseRepository<Domain.Contracts.ContractDocuments.ContractDocument>, Domain.Contracts.ContractDocuments.IContractDocumentRepository
    {
        public ContractDocumentRepository(Domain.IConnectionControl connectionControl) : base(connectionControl) { }

        public int Add(Domain.Contracts.ContractDocuments.ContractDocument contractDocument)
        {
            // Unlike the sibling repositories, this Add passes on the int that the base Add
            // returns instead of discarding it.
            return Add(contractDocument, null);
        }

        public List<Domain.Contracts.ContractDocuments.ContractDocument> GetAllContractDocumentsByContractId(int contractId)
        {
            return GetListBy(x => x.ContractId == contractId);
        }

        public bool ThereContractLinkedToTypeDocument(int typeDocumentId)
        {
            // GetAll yields a list and Exists scans it in memory, so every document row is loaded
            // before the type id is compared. The check stops at the first match and is false when
            // there are no documents.
            return GetAll().Exists(c => c.TypeDocumentId == typeDocumentId);
        }

        public Domain.Contracts.ContractDocuments.ContractDocument GetByKey(int id)
        {
            return GetRecordBy(x => x.Id == id);
        }

        public void Remove(Domain.Contracts.ContractDocuments.ContractDocument contractDocument)
        {
            Remove(null, contractDocument);
        }

        public void Update(Domain.Contracts.ContractDocuments.ContractDocument contractDocument)
        {
            Update(contractDocument, null);
        }

        protected override void DefineMappingScheme(LinqToDB.Mapping.FluentMappingBuilder fluentMappingBuilder)
        {
        }
    }
}
