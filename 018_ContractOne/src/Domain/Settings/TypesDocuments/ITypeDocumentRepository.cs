/*
 * Repository for TypeDocument records. Create returns an int, Update returns the record, and
 * records can also be searched by description.
 */
using ContractOne.Domain.Settings.DeafultReasons;
using System.Collections.Generic;

namespace ContractOne.Domain.Settings.TypesDocuments
{
    public interface ITypeDocumentRepository
    {
        List<TypeDocument> GetAll();
        TypeDocument GetById(int id);
        int Create(TypeDocument typeDocument);
        TypeDocument Update(TypeDocument typeDocument);
        /// <summary>
        /// Delete takes the whole record, not an id.
        /// </summary>
        void Delete(TypeDocument typeDocument);
        List<TypeDocument> GetByDescription(string description);
    }
}
