/*
 * Supports CRUD on TypeDocument records: Create returns an int, Update returns a TypeDocument, and
 * GetByDescription returns a list, so several may match.
 */
using ContractOne.Domain.Settings.TypesDocuments;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.Settings.ITypeDocumentService
{
    public interface ITypeDocumentService
    {
        List<TypeDocument> GetAll();
        TypeDocument GetById(int id);
        int Create(TypeDocument typeDocument);
        TypeDocument Update(TypeDocument typeDocument);
        void Delete(TypeDocument typeDocument);
        List<TypeDocument> GetByDescription(string description);
    }
}
