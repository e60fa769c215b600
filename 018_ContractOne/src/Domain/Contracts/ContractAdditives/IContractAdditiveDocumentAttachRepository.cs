/*
 * Stores attachments of contract additive documents: add, update, remove and fetch by key. Two
 * queries, GetAll and GetByAdditiveDocumentId, both list attachments by additive document id, and
 * their signatures alone do not tell them apart.
 */
namespace ContractOne.Domain.Contracts.ContractAdditives
{
    public interface IContractAdditiveDocumentAttachRepository
    {
        void Add(ContractAdditiveDocumentAttach contractAdditiveDocumentAttach);
        void Update(ContractAdditiveDocumentAttach contractAdditiveDocumentAttach);
        void Remove(ContractAdditiveDocumentAttach contractAdditiveDocumentAttach);
        ContractAdditiveDocumentAttach GetByKey(int id);
        List<ContractAdditiveDocumentAttach> GetAll(int AdditiveDocumentId);
        List<ContractAdditiveDocumentAttach> GetByAdditiveDocumentId(int additiveDocumentId);

    }
}
