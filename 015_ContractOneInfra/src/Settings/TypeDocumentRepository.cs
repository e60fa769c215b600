/*
 * Reads and writes document-type records. Reads use the static DBContractOne helpers. The
 * DBContractOne instance created in the constructor supplies the database name that is set on each
 * record before Add or Update. Remove reloads the record by Id and deletes that reloaded copy.
 */
using ContractOne.DI.Factory;
using ContractOne.DI.Settings.TypesOfDocuments;
using Obberel.DI;
using eState = Obberel.DI.eState;

namespace ContractOne.Infra.Settings
{
    public class TypeDocumentRepository : ITypeDocumentRepository
    {
        private readonly DBContractOne _db;

        public TypeDocumentRepository()
        {
            _db = new DBContractOne();
        }

        public TypeDocument GetByKey(int id)
        {
            return DBContractOne.GetByKey<TypeDocument>(id);
        }

        public List<TypeDocument> GetAll()
        {
            return DBContractOne.GetAll<TypeDocument>([]);
        }

        public void Add(TypeDocument typeDocument)
        {
            typeDocument.DBName = _db.DataBaseName;
            typeDocument.Add();
        }

        public void Update(TypeDocument typeDocument)
        {
            typeDocument.DBName = _db.DataBaseName;
            typeDocument.Update();
        }

        public void Remove(TypeDocument typeDocument)
        {
            // Only the Id of the passed object is used. The stored copy is marked Removed before
            // Remove is called on it.
            var typeDocumentRemoved = GetByKey(typeDocument.Id);
            typeDocumentRemoved.StateRecord = eState.Removed;
            typeDocumentRemoved.Remove();
        }
    }
}
