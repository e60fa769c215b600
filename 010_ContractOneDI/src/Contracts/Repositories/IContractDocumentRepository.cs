/*
 * Declares reads of contract documents by contract, by document type, all or by id. It also covers
 * add, update and remove, and adding a document from a draft.
 */
namespace ContractOne.DI.Contracts.Repositories;

public interface IContractDocumentRepository
{
    List<ContractDocument> GetByContract(int contractId);
    List<ContractDocument> GetByTypeDocument(int typeDocumentId);
    List<ContractDocument> GetAll();
    /// <summary>
    /// Reads one ContractDocument by id. The parameter, like the ones below, keeps the name
    /// signProvider.
    /// </summary>
    ContractDocument Get(int signProviderId);
    void AddDocumentFromDraft(ContractDocument contractDocument);
    void Add(ContractDocument signProvider);
    void Update(ContractDocument signProvider);
    void Remove(ContractDocument signProvider);
}
