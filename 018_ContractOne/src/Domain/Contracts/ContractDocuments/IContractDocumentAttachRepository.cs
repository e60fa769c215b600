/*
 * Stores attachments of contract documents and queries them by key, by a list of ids, by contract
 * id or by document id. Add, Update and Remove return nothing.
 */
namespace ContractOne.Domain.Contracts.ContractDocuments
{
    public interface IContractDocumentAttachRepository
    {
        ContractDocumentAttach GetByKey(int id);
        List<ContractDocumentAttach> GetAllByDocumentAttachResults(List<int> ids);
        List<ContractDocumentAttach> GetAllContractDocumentAttachesByContractId(int contractId);
        /// <summary>
        /// Compare with GetFilteredAttachesByDocumentId below, which takes the same single document
        /// id.
        /// </summary>
        List<ContractDocumentAttach> GetAllContractDocumentAttachesByDocumentId(int documentId);
        
        /// <summary>
        /// Obtém os anexos filtrando pelo contratoId pelo ContractDocument e pelo contractId
        /// </summary>
        /// <param name="documentId"></param>
        /// <returns></returns>
        List<ContractDocumentAttach> GetFilteredAttachesByDocumentId(int documentId);
        void Add(ContractDocumentAttach contractDocumentAttach);
        void Update(ContractDocumentAttach contractDocumentAttach);
        void Remove(ContractDocumentAttach contractDocumentAttach);
    }
}
