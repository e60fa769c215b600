/*
 * Stores contract documents. Add returns an int, and the other writes return nothing. Queries
 * fetch by key, list by contract id, and report whether any contract is linked to a document type.
 */
namespace ContractOne.Domain.Contracts.ContractDocuments
{
    public interface IContractDocumentRepository
    {
        int Add(ContractDocument contractDocument);
        void Update(ContractDocument contractDocument);
        void Remove(ContractDocument contractDocument);
        List<ContractDocument> GetAllContractDocumentsByContractId(int contractId);
        ContractDocument GetByKey(int id);
        bool ThereContractLinkedToTypeDocument(int typeDocumentId);
    }
}
