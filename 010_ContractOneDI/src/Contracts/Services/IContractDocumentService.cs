/*
 * Declares lookups that return lists of ContractDocument, by contract id or by document type id.
 */
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.Services
{
    public interface IContractDocumentService
    {
        List<ContractDocument> GetByContract(int contractId);
        List<ContractDocument> GetByTypeDocument(int typeDocumentId);
    }
}
