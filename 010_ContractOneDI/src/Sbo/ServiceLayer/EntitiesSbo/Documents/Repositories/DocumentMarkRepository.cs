/*
 * Service Layer access for documents in the DocumentMark shape. It fetches by DocEntry under a
 * caller-given entity path and adds either a typed or an ExpandoObject document. It also reads the
 * new object's key and copies approval requests from a drafts query. Both Add overloads make the
 * add call on the object AddPrefer returns.
 */
using ContractOne.DI.Sbo.ServiceLayer.EntitiesSbo.Documents;
using SapHanaServiceLayerClient.Domain.B1;
using SapHanaServiceLayerClient.Service;
using SAPbobsCOM;
using System.Dynamic;

namespace ContractOne.DI.Sbo.ServiceLayer.EntitiesSbo.Documents.Repositories
{
    public class DocumentMarkRepository : IDocumentMarkRepository
    {
        private const string NO_CONTENT_HEADER_PARAM = "return-no-content";
        private const string DOCENTRY = "DocEntry";

        private IBusinessOneServiceLayer _businessOneServiceLayer;

        public DocumentMarkRepository(IBusinessOneServiceLayer businessOneServiceLayer)
            => _businessOneServiceLayer = businessOneServiceLayer;

        public DocumentMark GetByKey(ServiceLayerPathEntitiesEnum path, int docEntry)
            => _businessOneServiceLayer.GetByIdentity<DocumentMark>(path, docEntry);

        public void Add(ServiceLayerPathEntitiesEnum path, DocumentMark document)
        {
            // The add is sent with "return-no-content", so the created document is not returned in
            // the response; GetNewObjectKey supplies the new DocEntry instead.
            var configurePreferReturnHeader = _businessOneServiceLayer.AddPrefer(NO_CONTENT_HEADER_PARAM);
            configurePreferReturnHeader.Add(path, document);
        }
        
        public void Add(ServiceLayerPathEntitiesEnum path, ExpandoObject document)
        {
            var configurePreferReturnHeader = _businessOneServiceLayer.AddPrefer(NO_CONTENT_HEADER_PARAM);
            configurePreferReturnHeader.Add(path, document);
        }

        /// <summary>
        /// A static call on SboServiceLayer that names DocEntry as the key field; it does not use
        /// the injected client.
        /// </summary>
        public int GetNewObjectKey(ServiceLayerPathEntitiesEnum path)
            => SboServiceLayer.GetNewObjectKey(path, DOCENTRY);

        public void FillApprovalTemplates(DocumentMark documentMark)
        {
            var path = ServiceLayerPathEnum.DRAFTS;
            // The drafts query is built from a new DocumentMark that carries only the caller's
            // CardCode.
            var draftDocumentMark = new DocumentMark { CardCode = documentMark.CardCode };
            var filterCardOnBp = new OData<DocumentMark>(draftDocumentMark);
            var document = _businessOneServiceLayer.ServiceLayerGet<DocumentMark>(path, filterCardOnBp);

            // Replaces the caller's approval request list with the one from the returned draft
            // document.
            documentMark.Document_ApprovalRequests = document.Document_ApprovalRequests;
        }
    }
}
