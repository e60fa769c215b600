/*
 * Stores documents of contract additives: add, remove, update, and two list queries, one by
 * document id and one by contract additive id.
 */
namespace ContractOne.Domain.Contracts.ContractAdditives
{
    public interface IContractAdditiveDocumentRepository
    {
        List<ContractAdditiveDocument> GetDocuments(int docId);
        void Add(ContractAdditiveDocument contractAdditiveDocument);
        List<ContractAdditiveDocument> GetByContractAdditiveDocumentId(int contractAdditiveId);
        void Remove(ContractAdditiveDocument contractAdditiveDocument);
        void Update(ContractAdditiveDocument contractAdditiveDocument);
    }
}
