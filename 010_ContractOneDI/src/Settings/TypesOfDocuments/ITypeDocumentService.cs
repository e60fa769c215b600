/*
 * Service over document types with list-based Save and Remove, plus ValidateLinked and a bool
 * check for a linked classification.
 */
using System.Collections.Generic;

namespace ContractOne.DI.Settings.TypesOfDocuments
{
    public interface ITypeDocumentService
    {
        TypeDocument GetByKey(int id);
        List<TypeDocument> GetAll();
        void Save(List<TypeDocument> typeDocuments);
        void Remove(List<TypeDocument> typeDocuments);
        void ValidateLinked(TypeDocument typeDocument);
        bool HasClassificationLinked(TypeDocument typeDocument);
    }
}
