/*
 * Declares the read and write operations on contract documents that ContractDocumentRepository
 * implements, so callers can depend on this contract instead of the storage class.
 */
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.ContractDocuments.Repositories
{
    public interface IContractDocumentRepository 
    {
        List<ContractDocument> GetAll();
        ContractDocument Get(int signProviderId);
        void AddDocumentFromDraft(ContractDocument contractDocument);
        void Add(ContractDocument signProvider);
        void Update(ContractDocument signProvider);
        void Remove(ContractDocument signProvider);
    }
}
