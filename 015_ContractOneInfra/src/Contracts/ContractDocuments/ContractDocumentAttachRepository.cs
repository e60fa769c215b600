/*
 * Reads and writes contract document attachments through the shared base repository. Queries
 * select attachments by their own id, by a set of ids or by the owning document id. One query
 * narrows a document's attachments by sign provider and status. Writes forward to base overloads
 * with a null companion argument, and the mapping override adds no fluent configuration.
 */
using System.Collections.Generic;
using ContractOne.Infra.BancoDeDados;

namespace ContractOne.Infra.Contracts.ContractDocuments
{
    public class ContractDocumentAttachRepository : BaseRepository<Domain.Contracts.ContractDocuments.ContractDocumentAttach>, Domain.Contracts.ContractDocuments.IContractDocumentAttachRepository
    {
        public ContractDocumentAttachRepository(Domain.IConnectionControl connectionControl) : base(connectionControl) { }
        public Domain.Contracts.ContractDocuments.ContractDocumentAttach GetByKey(int id)
        {
            return GetRecordBy(attach => attach.Id == id);
        }

        public List<Domain.Contracts.ContractDocuments.ContractDocumentAttach> GetAllByDocumentAttachResults(List<int> ids)
        {
            // Matches every attachment whose id appears in ids. Each row is returned at most once
            // even if ids holds duplicates, and an empty list yields no rows.
            return GetListBy(attachs => ids.Contains(attachs.Id));
        }

        public List<Domain.Contracts.ContractDocuments.ContractDocumentAttach> GetAllContractDocumentAttachesByDocumentId(int documentId)
        {
            // Returns every attachment of the document whatever its status or sign provider;
            // GetFilteredAttachesByDocumentId is the narrowed variant.
            return GetListBy(x => x.ContractDocumentId == documentId);
        }

        public List<Domain.Contracts.ContractDocuments.ContractDocumentAttach> GetAllContractDocumentAttachesByContractId(int contractId)
        {
            return GetListBy(x => x.ContractDocumentId == contractId);
        }

        /// <summary>
        /// Keeps only attachments of the given document that have no sign provider (null or 0) and
        /// whose status is None or Open (the ones the sending service moves to Sent; the status enum
        /// this filter named is declared nowhere). Attachments in any other status are left out.
        /// </summary>
        public List<Domain.Contracts.ContractDocuments.ContractDocumentAttach> GetFilteredAttachesByDocumentId(int documentId)
        {
            // Status is stored as an int, so the enum members are cast for the comparison. A
            // status value not listed here is never returned by this query.
            return GetListBy(attach => attach.ContractDocumentId == documentId && (attach.SignProviderId == null || attach.SignProviderId == 0) && (attach.Status == (int)Domain.Enums.ContractDocumentAttachStatusEnum.None || attach.Status == (int)Domain.Enums.ContractDocumentAttachStatusEnum.Open));
        }

        public void Add(Domain.Contracts.ContractDocuments.ContractDocumentAttach contractDocumentAttach)
        {
            Add(contractDocumentAttach, null);
        }

        public void Remove(Domain.Contracts.ContractDocuments.ContractDocumentAttach contractDocumentAttach)
        {
            // Remove takes null first and the entity second, the reverse of Add and Update.
            Remove(null, contractDocumentAttach);
        }

        public void Update(Domain.Contracts.ContractDocuments.ContractDocumentAttach contractDocumentAttach)
        {
            Update(contractDocumentAttach, null);
        }

        protected override void DefineMappingScheme(LinqToDB.Mapping.FluentMappingBuilder fluentMappingBuilder)
        {
        }
    }
}
