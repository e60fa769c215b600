/*
 * Read-only source of object type documents.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.Contracts.ObjectTypeDocuments
{
    public interface IObjectTypeDocumentRepository
    {
        List<ObjectTypeDocument> GetAllObjectTypeDocuments();
        /// <summary>
        /// Takes an id but returns a list, so callers must handle zero or several results.
        /// </summary>
        List<ObjectTypeDocument> GetObjectTypeDocumentById(int id);
    }
}
