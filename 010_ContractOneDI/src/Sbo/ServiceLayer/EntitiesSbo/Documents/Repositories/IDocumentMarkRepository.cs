/*
 * Works with DocumentMark records at a Service Layer entity path chosen by
 * ServiceLayerPathEntitiesEnum. Add accepts either a typed DocumentMark or an ExpandoObject whose
 * members are set at run time.
 */
using System.Dynamic;
using SapHanaServiceLayerClient.Domain.B1;

namespace ContractOne.DI.Sbo.ServiceLayer.EntitiesSbo.Documents.Repositories
{
    public interface IDocumentMarkRepository
    {
        DocumentMark GetByKey(ServiceLayerPathEntitiesEnum path, int docEntry);
        void Add(ServiceLayerPathEntitiesEnum path, DocumentMark document);
        void Add(ServiceLayerPathEntitiesEnum path, ExpandoObject document);
        int GetNewObjectKey(ServiceLayerPathEntitiesEnum path);
        /// <summary>
        /// This is the only member without a path argument; it acts on a DocumentMark the caller
        /// already holds.
        /// </summary>
        void FillApprovalTemplates(DocumentMark documentMark);
    }
}
