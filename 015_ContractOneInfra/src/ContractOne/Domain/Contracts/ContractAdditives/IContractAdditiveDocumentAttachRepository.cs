/*
 * Defines storage operations for document attachments: add, update, remove, key lookup and two
 * lists by additive document id, one plain and one joined to archives.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.Contracts.ContractAdditives
{
    public interface IContractAdditiveDocumentAttachRepository
    {
        public void Add(ContractAdditiveDocumentAttach contractAdditive);
        public List<ContractAdditiveDocumentAttach> GetAll(int AdditiveDocumentId);
        public ContractAdditiveDocumentAttach GetByKey(int id);
        public void Remove(ContractAdditiveDocumentAttach contractAdditive);
        public void Update(ContractAdditiveDocumentAttach contractAdditive);
        public List<ContractAdditiveDocumentAttach> GetByAdditiveDocumentId(int additiveDocumentId);
    }
}
