/*
 * Stores TypeDocument records by id, lists them all, and adds, updates or removes one at a time.
 */
using System.Collections.Generic;

namespace ContractOne.DI.Settings.TypesOfDocuments
{
    public interface ITypeDocumentRepository
    {
        TypeDocument GetByKey(int id);
        List<TypeDocument> GetAll();
        void Add(TypeDocument typeDocument);
        void Update(TypeDocument typeDocument);
        void Remove(TypeDocument typeDocument);
    }
}
