/*
 * Repository contract for purchase documents built on SAPbobsCOM. It creates documents from
 * measurements, updates, closes and cancels them, steps through records, runs filtered searches
 * and handles approval flows in which a draft becomes a document once it is authorized. Most
 * lookups take an object type along with the DocEntry, so one repository serves several purchase
 * document kinds. Many lookups also take an isDraft flag to choose between a draft and a document.
 */
using System.Collections.Generic;
using ContractOne.Domain.Security.Settings;
using ObjectType = ContractOne.Domain.Enums.ObjectType;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.BusinessOne.Items;
using SAPbobsCOM;
using ContractOne.Domain.Sbo.Documents;
using ContractOne.Domain.BusinessOne.PurchaseInvoices;
using Document = ContractOne.Domain.Sbo.Documents.Document;

namespace ContractOne.Domain.DocumentsPurchase
{
    public interface IDocumentPurchaseRepository
    {
        /// <summary>
        /// There are two Close overloads: one takes the domain document plus a DocEntry, the other
        /// takes a Documents object directly.
        /// </summary>
        void Close(DocumentPurchase documentSbo,int docEntry);
        void Close(Documents document);
        List<Item> GeItensWithNotStockControl(List<string> listItemCode);
        /// <summary>
        /// Creates the purchase document for a measurement of the given contract and reports the
        /// outcome through ResultDocument.
        /// </summary>
        ResultDocument Add(Measurement documetSbo, Contracts.Contract contract, string comments);
        ResultDocument Add();
        void Update(DocumentPurchase requestPurchase);
        /// <summary>
        /// Like the lookups, Cancel identifies a record by DocEntry, draft flag and object type
        /// together.
        /// </summary>
        void Cancel(int docEntry, bool isDraft,int objType);
        List<DocumentPurchase> GetBy(int contractId, int objType);
        DocumentPurchase GetByKey(int id, int objType, bool isDraft);
        DocumentPurchase GetByKeyDraft(int id, int objType);
        DocumentPurchase GetDocument(int id, int objType, bool isDraft);
        /// <summary>
        /// Navigation methods that move relative to an id or jump to either end, always within one
        /// object type.
        /// </summary>
        DocumentPurchase Next(int id, int objType);
        DocumentPurchase Previus(int id, int objType);
        DocumentPurchase Last(int objType);
        DocumentPurchase First(int objType);
        List<Document> GetAllOpened(int ownerCode, string requester);
        List<DocumentPurchase> GetListByWorkPlanId(int WorkPlanId, int objType);
        List<Document> GetAllDocumentsPendingToRequester(int ownerCode, string requester, int userID);
        bool IsClosed(DocumentPurchase businessObject);
        /// <summary>
        /// Take and Skip page through the pending approvals for one user id.
        /// </summary>
        List<Document> GetAllPendingDocumentsToApprover(int userID, int Take, int Skip);
        List<DocumentPurchase> GetAllDocumentsPurchaseWithFiltersAndObjType(DocumentPurchaseFilter filter);
        List<DocumentPurchaseLine> GetLines(int DocEntry, int objType);
        DocumentPurchaseLine GetLineByKey(int docEntry, int objType);
        DocumentPurchase GetDraftByKey(int docEntry, int objType,bool isDraft);
        DocumentPurchase GetDocumentDraft(int docEntry, int objType, bool isDraft);
        DocumentPurchase GetDraftByDocEntryWithWorkPlan(int docEntry, bool WorkPlanRequired , int objType);
        List<ApprovalStatusResume> GetApprovalStatusResume(int docEntry);
        bool IsAutorized(int draftId, ObjectType objectType = ObjectType.oPurchaseRequest);
        int GetOwnerCodeByUserId(int userId);
        List<ApprovalTemplate> ActiveApprovalTemplates(DocumentPurchase docPurchase, bool addPurchase, Setting setting, string currentUserCode = "");
        /// <summary>
        /// Uses the same purchase request default as IsAutorized and turns the draft into a
        /// document only when it is authorized.
        /// </summary>
        void SaveDraftToDocumentIfAutorized(Document draft, ObjectType objectType = ObjectType.oPurchaseRequest);
        /// <summary>
        /// These two overloads take either the draft's DocEntry or a loaded draft.
        /// </summary>
        void SaveDraftToDocument(int draftDocEntry);
        void SaveDraftToDocument(Document doc);
        void SetApprovalTemplate(string comments);
        bool HasApprovalTemplate(Documents document);
        void FillDocumentMarketing(DocumentPurchase documentPurchase);


        /// <summary>
        /// GetFlowDetailAlternative and GetHistoricalAlternative below return the same types as
        /// these two methods.
        /// </summary>
        ApprovalFlowDetail GetFlowDetail(DocumentPurchase documentPurchase);
        List<ApprovalFlowDetailHistory> GetHistorical(DocumentPurchase documentPurchase);

        List<Infra.Archives.Archive> GetArchives(int docEntry, int objType, bool isDraft);

        Infra.Archives.Archive GetByIdArchive(int Id,string fileName);
        bool CheckIfDocumentExistInProcess(int processId);
        /// <summary>
        /// These searches all take a DocumentFilterForSearch, and CountPurchasesBy counts with the
        /// same filter type.
        /// </summary>
        List<DocumentPurchase> GetAll(DocumentFilterForSearch documentFilterForSearch);
        List<DocumentPurchase> GetAllDocumentsOpened(DocumentFilterForSearch documentFilterForSearch);
        List<DocumentPurchase> GetAllDocumentsCanceleds(DocumentFilterForSearch documentFilterForSearch);

        List<DocumentPurchase> GetAllDocumentsPending(DocumentFilterForSearch documentFilterForSearch);

        List<DocumentPurchase> GetAllDocumentsRejecteds(DocumentFilterForSearch documentFilterForSearch);
        void CreateMeasurementPurchaseOrder(Measurement measurement);
        int CountPurchasesBy(DocumentFilterForSearch documentFilterForSearch);
        int CountAllPendingDocumentsToApprove(int userId, int skip, int take);
        List<DocumentPurchase> GetAllDocumentsBayUser(DocumentFilterForSearch documentFilterForSearch);
        string CodigoUserAuthorizerSubstitute(string userId, int wddCode);
        ApprovalFlowDetail GetFlowDetailAlternative(DocumentPurchase documentPurchase);
        /// <summary>
        /// Returns a Documents object rather than a domain DocumentPurchase.
        /// </summary>
        Documents GetDocument(ObjectType objType, int docEntry);
        List<ApprovalFlowDetailHistory> GetHistoricalAlternative(DocumentPurchase documentPurchase);

        List<PurchaseInvoiceDownPayments> GetByDownPaymentsFromSuppliersByCardCode(string cardCode);

        List<int> GetApprovalTemplatesCodeAuthorizations(Measurement measurement);
    }
}
